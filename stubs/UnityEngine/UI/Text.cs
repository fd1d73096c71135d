// Stand-in for the game engine's UI Text: holds the string it would show.
namespace UnityEngine.UI {

    public class Text : Behaviour {

        public string text;
    }
}
