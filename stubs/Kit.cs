// Stand-in for the Kit UGUI window manager (outside code): opens a window as a blank placeholder
// object named after its path, since window prefabs are art.
using UnityEngine;

namespace Kit
{
    public class UGUI_Manager
    {
        public static UGUI_Manager Instance { get; } = new UGUI_Manager();

        /// <summary>With false as the third argument the window just opens; the others stay as they are.</summary>
        public void ShowUI(string path, object param, bool closeOthers)
        {
            new GameObject(path);
        }
    }
}
