/*
 * Wipes every saved PlayerPrefs value as soon as this component starts.
 */
using UnityEngine;

public class DeleteSave : MonoBehaviour
{
    private void Start() { PlayerPrefs.DeleteAll(); }
}
