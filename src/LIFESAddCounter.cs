using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the current lives in this object's Text.
/// </summary>
public class LIFESAddCounter : MonoBehaviour {

    // Update is called once per frame
    void Update()
    {
        GetComponent<Text>().text = "" + InitScript.Instance.Lifes;
    }
}
