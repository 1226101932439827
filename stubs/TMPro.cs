// Stand-in for TextMeshPro (TMPro), which no registry serves: not its code, a text that holds a
// string; the start program prints it.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text { get; set; } = string.Empty;
    }
}
