using UnityEngine;

/// <summary>
/// The driver: health, hits to the head, the face, experience from tricks, and death.
/// </summary>
public class IngameCharacterController : MonoBehaviour
{
    private static IngameCharacterController _instance;

    public static IngameCharacterController instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<IngameCharacterController>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Hits the driver can still take. Each level starts it at StartHealth before the character's
    /// skill adds to it.
    /// </summary>
    public static int health;

    public int StartHealth = 3;

    public SpriteRenderer Face;

    public Sprite DefaultFaceSprite, PainFaceSprite, FartFaceSprite, DeadFaceSprite;

    void Awake()
    {
        health = StartHealth;
    }

    /// <summary>
    /// The head hit the ground with a strength from 0 to 1. No damage while the F1 boost makes the
    /// driver invincible, or while the panda car's skill takes the hits.
    /// </summary>
    public void TakeHit(float force)
    {
        if (GameManager.IsDead)
        {
            return;
        }

        GameSoundManager.instance.PlayBodyHitEffect(force);
        if (GameEvents.instance.F1Invincible || GameEvents.instance.PandaCarTakeHit)
        {
            return;
        }

        health--;
        GameManager.DamageTaken = true;
        StatsCounter.instance.AddTakeHit();

        if (health <= 0)
        {
            Die(Enums.DeathType.Damage);
        }
        else
        {
            Face.sprite = PainFaceSprite;
            CancelInvoke("DefaultFace");
            Invoke("DefaultFace", 0.5f);
        }
    }

    /// <summary>
    /// Ends the run once; later calls are ignored, so a boss loss reported twice counts one death.
    /// </summary>
    public void Die(Enums.DeathType deathType)
    {
        if (GameManager.IsDead)
        {
            return;
        }

        GameManager.IsDead = true;
        CancelInvoke("DefaultFace");
        Face.sprite = DeadFaceSprite;
        StatsCounter.instance.AddDeath();
        UIManagerGame.instance.ShowDeadWindow();
    }

    /// <summary>
    /// The boost face lasts as long as the boost.
    /// </summary>
    public void FartFace()
    {
        Face.sprite = FartFaceSprite;
        CancelInvoke("DefaultFace");
        Invoke("DefaultFace", Car.FartingTime);
    }

    /// <summary>
    /// Adds trick points to the run's experience and to the character's. Experience past the
    /// current level's need carries into the next level; at the top level the bar stays full.
    /// </summary>
    public void AddExperience(int exp)
    {
        NorriTra.Character character = GameInfo.CurrentCharacter;
        GameEvents.instance.ExperienceCount += exp;

        if (character.CurrentLevel < character.MaxLevel)
        {
            character.CurrentExp += exp;
            int needed = character.ExpForUpgrade[character.CurrentLevel - 1];
            if (character.CurrentExp >= needed)
            {
                character.CurrentLevel++;
                if (character.CurrentLevel >= character.MaxLevel)
                {
                    character.CurrentExp = character.ExpForUpgrade[character.MaxLevel - 1];
                }
                else
                {
                    character.CurrentExp -= needed;
                }
                GameEvents.instance.LevelUpTrigger();
            }
        }

        GameEvents.instance.ScoreSuccesfull();
    }

    private void DefaultFace()
    {
        if (!GameManager.IsDead)
        {
            Face.sprite = DefaultFaceSprite;
        }
    }
}
