// Stand-in for the iTween library: only iTween.Stop(), which stops nothing as no iTween tweens exist here.
public static class iTween
{
    public static void Stop() { }
}
