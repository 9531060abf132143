// Stand-in for the FPS player kit, an outside package: only the members the scripts call, with
// the plain behaviour they rely on (hit points, the pain flash, an explosive that hurts the
// players in its blast radius, the damage body index).
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;
}

/// <summary>The screen flash: keeps its colour and length, and removes itself when the fade is over.</summary>
public class PainFade : MonoBehaviour
{
    public Color fadeColor;
    public Texture2D fadeTexture;
    public float fadeLength;
    float elapsed;

    public void FadeIn(Color color, Texture2D texture, float length)
    {
        fadeColor = color;
        fadeTexture = texture;
        fadeLength = length;
        elapsed = 0f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (fadeLength > 0f && elapsed >= fadeLength) Destroy(gameObject);
    }
}

/// <summary>Loses hit points; at 0 it explodes once, hurting each FPSPlayer within blastRadius, and is destroyed.</summary>
public class ExplosiveObject : MonoBehaviour
{
    public float hitPoints = 100f;
    public float blastRadius = 10f;
    public float explosionDamage = 200f;
    bool exploded;

    public void ApplyDamage(float damage)
    {
        if (exploded) return;
        hitPoints -= damage;
        if (hitPoints > 0f) return;
        exploded = true;
        foreach (var player in FindObjectsOfType<FPSPlayer>())
            if (Vector3.Distance(player.transform.position, transform.position) <= blastRadius)
                player.hitPoints -= explosionDamage;
        Destroy(gameObject);
    }
}

public class CharacterDamage : MonoBehaviour
{
    public int damageBodyIndex;
}
