// Stand-in for the CameraPlay effects asset: the drunk effect is a switch, nothing is drawn.
public static class CameraPlay
{
    public static bool Drunk;

    public static void Drunk_ON()
    {
        Drunk = true;
    }

    public static void Drunk_OFF()
    {
        Drunk = false;
    }
}
