/*
 * A click asks the object tagged scollview to fetch its next page through LoadMore.
 */
using UnityEngine;

public class btn_loadmore : MonoBehaviour
{
	public btn_loadmore()
	{
	}

	private void OnClick()
	{
		GameObject.FindWithTag("scollview").SendMessage("LoadMore", SendMessageOptions.DontRequireReceiver);
	}
}
