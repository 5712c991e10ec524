/// <summary>
/// Serialized per-item data: one motion and one line of speech for each item.
/// </summary>
[System.Serializable]
public class Food
{
	/*アイテムごとのモーション*/
	public int[] motion;
	/*アイテムごとのセリフ*/
	public string[] text;
}
