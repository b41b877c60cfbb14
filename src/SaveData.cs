/*
 * Serializable store of saved values keyed by name, with one dictionary each for ints, floats and
 * strings.
 */
using System.Collections.Generic;

[System.Serializable]
public class SaveData
{

    public Dictionary<string, int> SavedInt = new Dictionary<string, int>();
    public Dictionary<string, float> SavedFloat = new Dictionary<string, float>();
    public Dictionary<string, string> SavedString = new Dictionary<string, string>();

}
