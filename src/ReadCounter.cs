/*
 * Copies, every frame, the text of the LIFESAddCounter object's Text into this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadCounter : MonoBehaviour {

    Text _lifesCounter;

    void Start()
    {
        _lifesCounter= FindObjectOfType<LIFESAddCounter>().GetComponent<Text>();
    }

     void Update()
    {
        GetComponent<Text>().text = _lifesCounter.text;
    }
}
