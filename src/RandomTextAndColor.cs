using UnityEngine;

/// <summary>
/// Asset that holds colors and two message lists, each read back as a uniformly random pick.
/// </summary>
[CreateAssetMenu]
public class RandomTextAndColor : ScriptableObject
{

	[SerializeField]
	private Color[] _colors;

	public Color RandomColor
	{
		get
		{
			// The exclusive upper bound keeps the index in range. Each array must hold at least
			// one entry.
			int index = Random.Range(0, _colors.Length);
			return _colors[index];
		}
	}

	[SerializeField]
	private string[] _commonMessage;

	public string RandomCommonMessage
	{
		get
		{
			int index = Random.Range(0, _commonMessage.Length);
			return _commonMessage[index];
		}
	}

	[SerializeField]
	private string[] _superMessage;

	public string RandomSuperMessage
	{
		get
		{
			int index = Random.Range(0, _superMessage.Length);
			return _superMessage[index];
		}
	}
}
