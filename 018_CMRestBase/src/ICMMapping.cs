namespace CMRestBase
{
    /// <summary>
    /// A model (P) that a controller sends and takes for a suite object (T).
    /// </summary>
    public interface ICMMapping<P, T>
    {
        /// <summary>Fills this model from the object and returns it.</summary>
        P ConvertFrom(T obj);

        /// <summary>Copies this model into the object, creating it when null.</summary>
        void ConvertTo(ref T obj);
    }
}
