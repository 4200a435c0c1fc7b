/*
 * Shows strings as rows of textured renderers, such as a digit display. BindTexture registers a
 * texture per character. CreateDisplay gives a display id a fixed number of slots, and BindDisplay
 * binds each slot to a child Renderer. ShowDisplay then textures or hides every bound slot. Failed
 * lookups are logged and reported by a false return.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 贴图显示（如数码管）：每个字符对应一张贴图，Display 由一排子物体的 Renderer 组成，从左到右每格显示一个字符
    /// </summary>
    public class TextureDisplay : MonoBehaviour
    {
        private readonly Dictionary<char, Texture> _textures = new Dictionary<char, Texture>();
        private readonly Dictionary<string, Renderer[]> _displays = new Dictionary<string, Renderer[]>();

        public bool BindTexture(char key, string path)
        {
            Texture texture = Resources.Load<Texture>(path);
            if (texture == null)
            {
                Debug.LogError("TextureDisplay BindTexture : 未找到贴图 " + path);
                return false;
            }
            // Binding the same character again replaces its texture.
            _textures[key] = texture;
            return true;
        }

        public bool CreateDisplay(string id, int length)
        {
            // Reusing an id replaces the array, so that id loses its earlier slot bindings. A
            // negative length throws.
            _displays[id] = new Renderer[length];
            return true;
        }

        public bool BindDisplay(string id, int indexId, string path)
        {
            Renderer[] slots;
            Transform child = FindUtility.FindChild(transform, path);
            Renderer renderer = child == null ? null : child.GetComponent<Renderer>();
            if (!_displays.TryGetValue(id, out slots) || indexId < 0 || indexId >= slots.Length || renderer == null)
            {
                Debug.LogError(string.Format("TextureDisplay BindDisplay : Display {0} 第 {1} 格或路径 {2} 无效", id, indexId, path));
                return false;
            }
            slots[indexId] = renderer;
            return true;
        }

        // 第 i 格显示 str[i] 的贴图；超出字符串或没有贴图的格子隐藏
        public void ShowDisplay(string id, string str)
        {
            Renderer[] slots;
            if (!_displays.TryGetValue(id, out slots))
            {
                Debug.LogError("TextureDisplay ShowDisplay : 没有 Display " + id);
                return;
            }
            for (int i = 0; i < slots.Length; i++)
            {
                if (slots[i] == null)
                    continue;
                Texture texture = null;
                // Example: four slots and "12", with textures for '1' and '2', show slots 0 and 1
                // and hide slots 2 and 3. A character with no texture also hides its slot.
                bool shown = i < str.Length && _textures.TryGetValue(str[i], out texture);
                slots[i].enabled = shown;
                if (shown)
                    slots[i].material.mainTexture = texture;
            }
        }
    }
}
