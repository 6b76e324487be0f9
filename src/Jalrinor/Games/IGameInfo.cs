namespace Jalrinor.Games
{
    /// <summary>
    /// What a game manager is told at each step of a game (IGameManager).
    /// </summary>
    public interface IGameInfo
    {
    }
}
