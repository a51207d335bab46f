namespace ns1
{
    /// <summary>
    /// Holds no members.
    /// </summary>
    sealed class WipeOptionsStub
    {
    }
}
