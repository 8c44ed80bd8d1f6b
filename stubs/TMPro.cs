/*
 * Stand-in for TextMeshPro: the text component's text.
 */
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text { get; set; }
    }
}
