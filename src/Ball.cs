/*
 * Merges touching balls of equal size and colour into one ball of the next size, adding score and
 * playing a sound. Every size or colour change redraws the ball's scale and sprite from the shared
 * size table.
 */
using UnityEngine;
using UnityEngine.UI;
public enum SizeOfType
{
    n,
    np,
    npp,
    nppp,
    npppp,
    nppppp,
    end,
}
public class Ball : MonoBehaviour
{
    public Image img;
    public SizeOfType size;
    public bool types;

    private void OnCollisionStay2D(Collision2D collision)
    {
        if (size >= SizeOfType.end) return;
        Ball target = collision.transform.GetComponent<Ball>();
        if (!target) return;
        if (target.size == this.size && types == target.types)
        {
            if (target.transform.position.y > transform.position.y || target.transform.position.x > transform.position.x)
            {
                // Score grows with size: merging two np balls (value 1) adds 14.
                ScoreManager.score.AddScore((int)target.size + 13);
                SetValue(this.size + 1);
                BallPool.Instance.ReturnBall(target);
                VoiceManager.instance.PlaySoundEffect(0);
                // Reaching end stores this ball's types flag in Wins.
                if (size == SizeOfType.end) BallManager.manage.Wins = types;
            }
        }
    }

    public void SetValue(SizeOfType value)
    {
        size = value;
        // sizeOf needs an entry for every index up to end, or this lookup fails.
        transform.localScale = Vector3.one * SizeDataConfig.Config.sizeOf[(int)size].size;
        img.sprite = types ? SizeDataConfig.Config.sizeOf[(int)size].img : SizeDataConfig.Config.sizeOf[(int)size].img2;
    }

    public void SetValue(SizeOfType value, bool types)
    {
        // The flag is set first so the sprite lookup below picks the new colour.
        this.types = types;
        SetValue(value);
    }

}
