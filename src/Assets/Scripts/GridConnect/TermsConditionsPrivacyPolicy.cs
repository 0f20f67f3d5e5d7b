/*
 * Each of the two public handlers opens one fixed web page, the terms and conditions or the
 * privacy policy, through Application.OpenURL.
 */
using UnityEngine;

namespace GridConnect
{
    public class TermsConditionsPrivacyPolicy : MonoBehaviour
    {
        // *** TERMS AND CONDITIONS ***
        public void SolveNiaTermsConditions() { Application.OpenURL("https://www.studio.example/terms-and-conditions"); }

        // *** PRIVACY POLICY ***
        public void SolveNiaPrivacyPolicy() { Application.OpenURL("https://www.studio.example/privacy-policy"); }
    }
}
