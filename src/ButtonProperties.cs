using UnityEngine;
using UnityEngine.UI;

public class ButtonProperties : MonoBehaviour {

	public GameObject itemPrefab;
	public Material blockMaterial;
	public GameObject CheckMark;

	void Start () {
		GetComponent<Button> ().onClick.AddListener (() => {
			loadPreview ();
		}
		);
	}

	public void loadPreview () {
		//Get the backgroud Color from player properties script from given prefab
		GameObject.Find ("Main Camera").GetComponent<Camera> ().backgroundColor = itemPrefab.GetComponent<PlayerProperties> ().backGroundColor;

		//Get the Platform color from player properties script from given prefab
		GameObject.Find ("Pyramid").GetComponent<Renderer> ().material.color = itemPrefab.GetComponent<PlayerProperties>().platformColor;

		//Changing the material to it'll original shade
		GameObject.Find ("TestPlayer").GetComponent<Renderer>().material = blockMaterial;

		//Rotate to it'll original rotation
		GameObject.Find ("TestPlayer").transform.rotation = itemPrefab.transform.rotation;

		//Saving the player name
		PlayerPrefs.SetString ("PlayerPrefabName", itemPrefab.name);
		Debug.Log (itemPrefab.name);

		//Check if there's already is another checkmark on current panel, if yes then destroy it
		if (transform.parent.Find ("check(Clone)")) {
			// Find returns only the first match, so one earlier mark is removed per press.
			Destroy (transform.parent.Find ("check(Clone)").gameObject);
		}

		//Instantiate the checkmark, set parent to the panel, then set position same as button
		GameObject m_checkmark = Instantiate (CheckMark);
		// Parenting first with worldPositionStays false makes the mark take the panel's scale and
		// space instead of its prefab's world values.
		m_checkmark.transform.SetParent(transform.parent,false);
		// The world position is copied after parenting, so the mark lands on this button wherever
		// the panel sits.
		m_checkmark.transform.position=transform.position;
	}
}
