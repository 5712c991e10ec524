/// <summary>
/// Serialized tap-talk lines for three stages, and motions for stages two and three.
/// </summary>
[System.Serializable]
public class TapTalk
{
	public string[] talkStage1;
	public string[] talkStage2;
	public string[] talkStage3;
	public int[] motionStage2;
	public int[] motionStage3;
}
