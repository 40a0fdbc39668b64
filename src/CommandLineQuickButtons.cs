using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One group of quick buttons for the debug command line. A click puts the button's command into
/// the command line's input, ready to be sent.
/// </summary>
public class CommandLineQuickButtons : MonoBehaviour
{
	[SerializeField]
	private Button buttonPrefab;

	[SerializeField]
	private Transform content;

	[SerializeField]
	private TMP_InputField commandLineInput;

	/// <summary>
	/// Indexed by the tier's value.
	/// </summary>
	[SerializeField]
	private Color[] tierColors;

	public void AddButton(string command)
	{
		SpawnButton(command);
	}

	public void AddButton(string command, DatabaseItem.Tier tier)
	{
		SpawnButton(command).GetComponent<Image>().color = tierColors[(int)tier];
	}

	public void AddGetItemCommand(InventoryItem.ID id)
	{
		AddButton($"get {id}");
	}

	private Button SpawnButton(string command)
	{
		Button button = Instantiate(buttonPrefab, content);
		// The prefab may be an inactive template.
		button.gameObject.SetActive(true);
		button.GetComponentInChildren<TMP_Text>().text = command;
		button.onClick.AddListener(() => commandLineInput.text = command);
		return button;
	}
}
