/// <summary>
/// What the gameplay scripts share across scenes. It is no scene object: Instance is made on first
/// use and lives for the whole run.
/// </summary>
public class GameManager {

	static GameManager instance;

	public static GameManager Instance {
		get {
			if(instance==null)
				instance=new GameManager();
			return instance;
		}
	}

	// The level-1 tag hints show once a run, while this is still true.
	public bool firsttimetag=true;
	public bool showtag;
	public bool nextLevel;
	public int checkPointCounter;
	public bool checkPointCheck;
	public bool camCheck;
	public float barLength;
	public bool barCheck;
	public bool barfull;
	public int countBoats;
	public int parkCounter;
	public bool arrowPos;
	public bool FadeProcess;
	public bool showForkLiftBtn;
}
