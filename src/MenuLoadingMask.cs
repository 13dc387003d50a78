/*
 * Disables the menu back button while this loading mask is enabled. The flag is set before the
 * base OnEnable runs and cleared after the base OnDisable.
 */
using UnityEngine;
using System.Collections;

public class MenuLoadingMask : BasicLoadingMask {

    protected override void OnEnable()
    {
        MenuEvents.instance.BackButtonDisabled = true;

        base.OnEnable();

    }

    protected override IEnumerator Timer()
    {
        return base.Timer();
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        MenuEvents.instance.BackButtonDisabled = false;

    }

}
