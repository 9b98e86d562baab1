namespace Masslets
{
    /// <summary>
    /// Base of a pipeline stage.
    /// </summary>
    public abstract class Masslet
    {
        public abstract bool Start();

        public abstract bool Stop();
    }
}
