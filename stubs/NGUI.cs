// Stand-in for NGUI, which can't be had here: only the widgets the scripts name.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIButton : MonoBehaviour
{
}
