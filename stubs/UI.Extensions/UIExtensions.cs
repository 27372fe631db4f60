// Stand-in for Unity UI Extensions (UnityEngine.UI.Extensions): the horizontal scroll snap pages its ScrollRect's
// content (one page per child) and eases to the page, in unscaled time; the line renderer and the text with
// pictures are graphics that draw nothing here.
using UnityEngine.UI;

namespace UnityEngine.UI.Extensions
{
    [RequireComponent(typeof(ScrollRect))]
    public class HorizontalScrollSnap : MonoBehaviour
    {
        const float transitionSpeed = 7.5f;
        public bool _isLerping;

        int _currentPage;
        float _position;

        public void NextScreen()
        {
            ScrollRect scroll = GetComponent<ScrollRect>();
            if (scroll.content == null || _currentPage >= scroll.content.childCount - 1) return;
            if (!_isLerping) _position = scroll.horizontalNormalizedPosition;
            _currentPage++;
            _isLerping = true;
        }

        void Update()
        {
            if (!_isLerping) return;
            ScrollRect scroll = GetComponent<ScrollRect>();
            float target = (float)_currentPage / (scroll.content.childCount - 1);
            _position = Mathf.Lerp(_position, target, transitionSpeed * Time.unscaledDeltaTime);
            if (Mathf.Abs(_position - target) < 0.001f)
            {
                _position = target;
                _isLerping = false;
            }
            scroll.horizontalNormalizedPosition = _position;
        }
    }

    public class UILineRenderer : MaskableGraphic { }

    public class TextPic : Text { }
}
