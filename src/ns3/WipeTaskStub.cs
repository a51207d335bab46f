namespace ns3
{
    /// <summary>
    /// Holds no members.
    /// </summary>
    sealed class WipeTaskStub
    {
    }
}
