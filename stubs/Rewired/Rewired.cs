// Stand-in for Rewired (input): actions, controllers and their maps, as far as this project calls them.
// The host makes the input configuration, as Rewired's editor would. Written for this project, not
// Rewired's code.
using System.Collections.Generic;
using System.Linq;

namespace Rewired
{
	public enum AxisRange { Full, Positive, Negative }

	public class InputAction
	{
		public int id;
		public string name;
		public string descriptiveName;
	}

	public class ActionElementMap
	{
		public int actionId;
		public int elementIdentifierId;
		public string elementIdentifierName;
		// The part of the action this element feeds.
		public AxisRange axisRange;

		public bool ShowInField(AxisRange field) => field == axisRange;
	}

	public class Controller
	{
		public string name;
	}

	public class Joystick : Controller
	{
	}

	public class ControllerMap
	{
		public Controller controller;
		public readonly List<ActionElementMap> elementMaps = new List<ActionElementMap>();

		public IEnumerable<ActionElementMap> ElementMapsWithAction(int actionId) => elementMaps.Where(m => m.actionId == actionId);
	}

	public class Player
	{
		public readonly ControllerHelper controllers = new ControllerHelper();

		public class ControllerHelper
		{
			public Controller lastActiveController;
			public readonly MapHelper maps = new MapHelper();

			public Controller GetLastActiveController() => lastActiveController;
		}

		public class MapHelper
		{
			public readonly List<ControllerMap> all = new List<ControllerMap>();

			public ControllerMap GetMap(Controller controller) => all.Find(m => m.controller == controller);

			public ActionElementMap GetFirstElementMapWithAction(Controller controller, int actionId, bool skipDisabledMaps) =>
				GetMap(controller)?.ElementMapsWithAction(actionId).FirstOrDefault();
		}
	}

	public static class ReInput
	{
		// The configuration: the actions, and the players by id.
		public static readonly List<InputAction> actions = new List<InputAction>();
		public static readonly List<Player> playerList = new List<Player>();

		public static readonly MappingHelper mapping = new MappingHelper();
		public static readonly PlayerHelper players = new PlayerHelper();

		public class MappingHelper
		{
			public InputAction GetAction(string name) => actions.Find(a => a.name == name);
		}

		public class PlayerHelper
		{
			public Player GetPlayer(int playerId) => playerList.ElementAtOrDefault(playerId);
		}
	}
}
