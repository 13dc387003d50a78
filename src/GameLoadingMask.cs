/*
 * Disables the in-game back button while this loading mask is enabled. The flag is set before the
 * base OnEnable runs and cleared after the base OnDisable.
 */
using UnityEngine;
using System.Collections;

public class GameLoadingMask : BasicLoadingMask {

    protected override void OnEnable()
    {
        GameEvents.instance.BackButtonDisabled = true;

        base.OnEnable();

    }

    protected override IEnumerator Timer()
    {
        return base.Timer();
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        GameEvents.instance.BackButtonDisabled = false;

    }

}
