/*
 * Shows a CSV converter in the UI: Start preloads the input field from an assigned text asset, and
 * Generate turns the field's text into code under the name SampleTable.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Example usage of CSV converter by TableCodeGen.
/// </summary>
public class C2TDemo : MonoBehaviour {
    public TextAsset csv;

	public InputField input;
	public Text output;

    public void Start()
    {
        input.text = string.Empty;
        output.text = string.Empty;

        if(csv != null)
        {
            input.text = csv.text;
        }
    }

    public void Generate()
    {
        if(string.IsNullOrEmpty(input.text))
        {
            return;
        }

	    var code = TableCodeGen.Generate(input.text, "SampleTable");
        output.text = code;
    }
}
