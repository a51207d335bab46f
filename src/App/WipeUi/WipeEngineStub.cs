namespace App.WipeUi
{
    /// <summary>
    /// Holds no members.
    /// </summary>
    sealed class WipeEngineStub
    {

    }
}
