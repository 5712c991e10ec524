[System.Serializable]
public class Like
{
	/*アイテムごとの好み 0:好き 1:普通 2:苦手*/
	public int[] likes;
}
