using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.Core.Tools.UIShapes
{
	/// <summary>
	/// A line through Positions, Width wide, in the graphic's color.
	/// </summary>
	public class UILine : Graphic
	{
		public List<Vector2> Positions;
		public float Width;
	}
}
