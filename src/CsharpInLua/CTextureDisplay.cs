/*
 * Adds a TextureDisplay component to a root object and forwards texture binding, display creation
 * and display updates to it.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix {
/*===========TextureDisplay=============*/
public class CTextureDisplay {
    private TextureDisplay _obj;
    public CTextureDisplay(GameObject rootObject)
    {
        _obj = rootObject.AddComponent<TextureDisplay>();
    }
    public int GetID()
    {
        return _obj.GetInstanceID();
    }
    public bool BindTexture(string key, string path)
    {
        // Lua passes a string, but the key is a single character: "A" binds 'A', while "" or "AB"
        // logs an error and returns false.
        if (1 != key.Length)
        {
            Debug.LogError("BindTexture fail, 1 != key.Length ");
            return false;
        }
        return _obj.BindTexture(key[0], path);
    }
    public bool CreateDisplay(string id, int lenght)
    {
        return _obj.CreateDisplay(id, lenght);
    }
    public bool BindDisplay(string id, int indexId, string path) {
        return _obj.BindDisplay(id,indexId,path);
    }
    public void ShowDisplay(string id, string str)
    {
        _obj.ShowDisplay(id,str);
    }
}

}
