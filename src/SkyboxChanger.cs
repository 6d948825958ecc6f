/*
 * Sets the scene's skybox to the material at the index of the selected option of the Dropdown on
 * this same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SkyboxChanger : MonoBehaviour {
    public Material[] Skyboxes;
    private Dropdown _dropdown;

    public void Awake() {
        _dropdown = GetComponent<Dropdown>();
    }

    public void ChangeSkybox() {
        RenderSettings.skybox = Skyboxes[_dropdown.value];
    }
}
