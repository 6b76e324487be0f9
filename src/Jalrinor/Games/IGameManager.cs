/*
 * Game lifecycle callbacks, each passed the same game info object of a type that implements
 * IGameInfo. IGameTime covers starting, updating, pausing, continuing, stopping and timing out a
 * game clock.
 */
namespace Jalrinor.Games
{
	public interface IGameManager<T> where T:IGameInfo
	{
		void GameReady(T gameInfo);

		void GameInit(T gameInfo);

		void GameStart(T gameInfo);

		void GamePause(T gameInfo);

		void GameContinue(T gameInfo);

		void GameReplay(T gameInfo);

        void GameReset(T gameInfo);

		void GameToggle(T gameInfo);

		void GameOver(T gameInfo);

		/// <summary>
		/// 服务器发来结果的时候调用
		/// </summary>
		/// <param name="gameInfo">Game info.</param>
		void GameResult(T gameInfo);
	}

    public interface IGameTime
    {
        void GameTimeStart();

        void GameTimeUpdate();

        void GameTimeUp();

        void GameTimeStop();

        void GameTimeContinue();

        void GameTimePause();
    }
}
