using UnityEngine.UI;

/// <summary>
/// Something that can write a line of text into a UI Text.
/// </summary>
public interface OutputTextInterface
{
    void OutputText(string t, Text otherText);
}
