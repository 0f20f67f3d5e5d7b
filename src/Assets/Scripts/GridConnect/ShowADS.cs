/*
 * Requests a Unity Ads advertisement as soon as this component starts.
 */
using UnityEngine;
using UnityEngine.Advertisements;

namespace GridConnect
{
    public class ShowADS : MonoBehaviour
    {
        private void Start() { Advertisement.Show(); }
    }
}
