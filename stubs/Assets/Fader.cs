// Stand-in for the screen fader asset: FadeIn runs alpha from 0 to 1, FadeOut from 1 to 0, over the
// given seconds; nothing is drawn.
using UnityEngine;

public class Fader : MonoBehaviour
{
    public float alpha;
    float target, rate;

    public void FadeIn(float seconds)
    {
        alpha = 0;
        target = 1;
        rate = 1 / seconds;
    }

    public void FadeOut(float seconds)
    {
        alpha = 1;
        target = 0;
        rate = 1 / seconds;
    }

    void Update()
    {
        alpha = alpha < target ? System.Math.Min(target, alpha + rate * Time.deltaTime) : System.Math.Max(target, alpha - rate * Time.deltaTime);
    }
}

public class SquaredScreenFader : Fader
{
}
