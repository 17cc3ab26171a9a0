/*
 * Gives the assigned text mesh a new random opaque colour every frame, so the text flashes.
 */
using UnityEngine;

public class textColorRandomizer : MonoBehaviour
{
    public TextMesh textToColour;
    
    void Start()
    {

    }
    
    void Update()
    {        
        textToColour.color = new Color(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f));
    }
}
