// Stand-in for DOTween (DG.Tweening): the anchored-position tween this project starts, moved by the
// host's frames. Written for this project, not DOTween's code.
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tweener
	{
		internal TweenCallback onComplete;

		public Tweener OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
		{
			var tween = new Tweener();
			Host.Run(target, move(target, endValue, duration, tween));
			return tween;
		}

		private static IEnumerator move(RectTransform target, Vector2 endValue, float duration, Tweener tween)
		{
			Vector2 start = target.anchoredPosition;
			for (float elapsed = 0; elapsed < duration; elapsed += Time.deltaTime)
			{
				target.anchoredPosition = start + (endValue - start) * (elapsed / duration);
				yield return null;
			}
			target.anchoredPosition = endValue;
			tween.onComplete?.Invoke();
		}
	}
}
