/// <summary>
/// The wave (level) to play, 1-based.
/// </summary>
public class NPCManager {
	public static int currentWaveNum=1;
}
