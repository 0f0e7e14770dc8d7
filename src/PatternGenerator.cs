/*
 * At startup, builds eight coin patterns from the text resources coinpattern1 to coinpattern8;
 * each '1' character places a random egg prefab at that grid cell. Each finished pattern is added
 * to GameManager.PatternList.
 */
using UnityEngine;

public class PatternGenerator : MonoBehaviour {
	public GameObject[] coinPrefab;
	public GameObject patternGameObject;
	
	private string currentPattern = "CoinPatterns/coinpattern";
	
	private float horizontalSpace = 0.5f;
	
	void Start () {
		
		// Integer Random.Range excludes 6, so indices 0 to 5 are used and coinPrefab needs at
		// least six entries.
		int randPEgg = Random.Range(0,6);
		 // With a sprite scale.x of 1, the spacing becomes -0.3.
		 horizontalSpace = coinPrefab[randPEgg].GetComponent<tk2dSprite>().scale.x*-0.3f;
		LoadPatterns();
	}
	
	private void LoadPatterns() {
		for(int i=1; i<9;i++)
		{
			if (currentPattern != string.Empty) {
				loadNewPattern(currentPattern+i,i);
			}	
		}
	}
	
	private void placeObject(int x, int y, GameObject pattern) {

		int randPEgg = Random.Range(0,6);
		// The negative spacing makes columns run right and rows run down. With a spacing of -0.3,
		// cell (2,1) lands at (pattern.x + 0.6, pattern.y - 0.3).
		GameObject coin = Instantiate(coinPrefab[randPEgg], new Vector3(pattern.transform.position.x - x * horizontalSpace, pattern.transform.position.y + y * horizontalSpace, 0),Quaternion.identity) as GameObject;
		coin.transform.parent =pattern.transform;
	}
	
	public void loadNewPattern(string newcurrentPattern,int num) {
		
		GameObject pattern = Instantiate(patternGameObject) as GameObject;
		// New patterns wait off to the side at x = 40 until the spawner moves them to a spawn
		// point.
		pattern.transform.position = new Vector3(40,0,0);
		pattern.name = "CoinPattern"+num;
		TextAsset mapFile = Resources.Load(newcurrentPattern) as TextAsset;
		string[] lines = mapFile.text.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
		for(int y =0; y < lines.Length; y++) {
			for(int x=0; x < lines[y].Length; x++) {
				if(lines[y][x] == '1') {
					placeObject(x, y,pattern);
				}
			}
		}
		GameManager.Instance.PatternList.Add(pattern);
	}
	
	
	
	
}
