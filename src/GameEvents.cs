/*
 * A single event bus keyed by exact event type, and the event classes passed over it. AddListener
 * folds each handler into one multicast delegate per type, RemoveListener takes it back out, and
 * Raise invokes the delegate stored under typeof(T), so a handler is called only for the exact
 * type it was added for, never for a subclass. The components shown add their handlers in OnEnable
 * and remove them in OnDisable, so only enabled objects hear events.
 */
using System;
using System.Collections.Generic;

namespace GameEvents
{
    public class GameEvent
    {
    }

    /// <summary>
    /// The game's event bus: listeners are kept by event type, and Raise calls those of its type.
    /// </summary>
    public class Events
    {
        public static readonly Events instance = new Events();
        private readonly Dictionary<Type, Delegate> listeners = new Dictionary<Type, Delegate>();

        public void AddListener<T>(Action<T> listener) where T : GameEvent
        {
            // With no entry yet, current stays null and Delegate.Combine(null, listener) gives the
            // listener alone.
            this.listeners.TryGetValue(typeof(T), out var current);
            this.listeners[typeof(T)] = Delegate.Combine(current, listener);
        }

        public void RemoveListener<T>(Action<T> listener) where T : GameEvent
        {
            if (this.listeners.TryGetValue(typeof(T), out var current))
            {
                this.listeners[typeof(T)] = Delegate.Remove(current, listener);
            }
        }

        public void Raise<T>(T e) where T : GameEvent
        {
            // Removing the last handler leaves a null delegate in the dictionary, which the
            // null-conditional call skips.
            if (this.listeners.TryGetValue(typeof(T), out var current))
            {
                (current as Action<T>)?.Invoke(e);
            }
        }
    }

    public class SelectClassEvent : GameEvent { public Character.ClassType Class; public bool Selected; }
    public class SelectDifficultyEvent : GameEvent { public Mission.Difficulty Difficulty; }
    public class SelectFactionEvent : GameEvent { public Character.Faction Faction; }
    public class PlayerNodeMoveEvent : GameEvent { public IScreenNode Node; }
    public class PlayerNodeMoveCompleteEvent : GameEvent { public IScreenNode Node; }
    /// <summary>
    /// Raised with no Node when the pointer leaves a node, meaning nothing is hovered.
    /// </summary>
    public class HoverMapNodeEvent : GameEvent { public IScreenNode Node; }
    public class SelectMapNodeEvent : GameEvent { public IScreenNode Node; }
    public class ClearMapEvent : GameEvent { }
    public class UpdateMapEvent : GameEvent { public IScreenMap Map; }
    public class ShowCharacterEvent : GameEvent { public Character Character; }
    public class ChooseCharacterEvent : GameEvent { public Character Character; }
    public class OpenConfirmEvent : GameEvent { public string Message; public Action<bool> Action; }
    public class UpdateCharactersEvent : GameEvent { public List<Character> Team; public List<Character> SendToBase; }
    public class ShowScreenEvent<T> : GameEvent { public T Screen; }
}
