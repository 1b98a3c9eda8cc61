namespace DA_CharGenMorphCompiler
{
    /// <summary>
    ///     The game the compiler works for: Dragon Age: Origins or Dragon Age 2.
    /// </summary>
    public enum DA_Mode
    {
        DAO,
        DA2
    }
}
