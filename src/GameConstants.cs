public class GameConstants {

	// Set once the store has been initialized, so it is not initialized again.
	public static bool soomlaInit = false;
}
