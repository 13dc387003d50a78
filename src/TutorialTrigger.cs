/*
 * Shows a tutorial arrow prompt, chosen by Arrows, once: the first time a tire, body or head
 * collider enters this trigger.
 */
using UnityEngine;

public class TutorialTrigger : TerrainObject {
    public Enums.TutorialArrows Arrows;
    bool trigged = false;
    void OnTriggerEnter2D(Collider2D other) {
        if(!trigged)
            if(other.CompareTag("front_tire") || other.CompareTag("rear_tire") || other.CompareTag("Body") || other.CompareTag("Head")) {
                trigged = true;
                // Only BrakeSpin and GasSpin show a prompt; any other Arrows value just marks the
                // trigger as used.
                switch(Arrows) {
                    case Enums.TutorialArrows.BrakeSpin:
                        TutorialManager.instance.ShowBrakeSpin();
                        break;
                    case Enums.TutorialArrows.GasSpin:
                        TutorialManager.instance.ShowGasSpin();
                        break;
                }
            }
    }
    void Reset() {
    }
}
