/*
 * Holds one object's attributes, its state rules, the set of state names that currently hold, and
 * named event listeners. Whenever AddAbility or SetAttr changes attributes, Evaluate rechecks
 * every rule. It fires the add or remove callback only when a rule's truth changes, so the
 * callbacks see each transition once. Values from the config and from SetAttr pass through Plain,
 * so numbers are compared as doubles, while other values are compared only with == and !=.
 */
using System;
using System.Collections.Generic;
using LitJson;

namespace VLabInteractiveAbility.ActorSystem
{
    /// <summary>
    /// IActor 的实现：属性表；能力配置里的状态 {"attr", "op", "value"} 在属性变化后重新判断，
    /// 由假变真时调 onAdd，由真变假时调 onRemove，回调参数为 (actor, 状态, 该属性的值)
    /// </summary>
    internal class Actor : IActor
    {
        private class Rule
        {
            public InteractState state;
            public string attr;
            public string op;
            public object value;
        }

        private readonly Dictionary<string, object> _attrs = new Dictionary<string, object>();
        private readonly List<Rule> _rules = new List<Rule>();
        /// <summary>
        /// State names that currently hold. The return values of Add and Remove are what detect a
        /// transition.
        /// </summary>
        private readonly HashSet<string> _states = new HashSet<string>();
        private readonly Dictionary<string, List<Action<object>>> _events = new Dictionary<string, List<Action<object>>>();
        private Action<IActor, InteractState, object> _onAdd;
        private Action<IActor, InteractState, object> _onRemove;

        /// <summary>加上一项能力：没有的属性取配置的默认值，登记它的状态条件</summary>
        public void AddAbility(JsonData config)
        {
            if (config.Keys.Contains("attrs"))
            {
                foreach (string k in config["attrs"].Keys)
                {
                    // An attribute that is already present keeps its value, so adding a later
                    // ability never resets it.
                    if (!_attrs.ContainsKey(k))
                        _attrs[k] = Plain(config["attrs"][k]);
                }
            }
            if (config.Keys.Contains("states"))
            {
                foreach (string k in config["states"].Keys)
                {
                    JsonData c = config["states"][k];
                    _rules.Add(new Rule { state = new InteractState { name = k }, attr = (string)c["attr"], op = (string)c["op"], value = Plain(c["value"]) });
                }
            }
            // Evaluation runs at once, so states that hold under the defaults are recorded now. If
            // no callback is set yet, their onAdd is missed for good, so SetStateCallBack must
            // come before AddAbility for those to be heard.
            Evaluate();
        }

        public void SetAttr(string name, object val)
        {
            _attrs[name] = Plain(val);
            Evaluate();
        }

        public void SetStateCallBack(Action<IActor, InteractState, object> onAdd, Action<IActor, InteractState, object> onRemove)
        {
            // Passing null keeps the previous callback instead of clearing it.
            _onAdd = onAdd ?? _onAdd;
            _onRemove = onRemove ?? _onRemove;
        }

        public void EmitEvent(string eventName, object param)
        {
            if (!_events.TryGetValue(eventName, out var list))
                return;
            // The copy lets a listener register further handlers while the event is firing,
            // without breaking the loop.
            foreach (var fn in list.ToArray())
                fn(param);
        }

        public void RegisterEvent(string eventName, Action<object> fn)
        {
            if (!_events.ContainsKey(eventName))
                _events[eventName] = new List<Action<object>>();
            _events[eventName].Add(fn);
        }

        public void RemoveEvent(string eventName)
        {
            _events.Remove(eventName);
        }

        private void Evaluate()
        {
            foreach (Rule r in _rules)
            {
                // A missing attribute gives null. It then matches only "==" against a null value
                // or "!=" against a non-null one.
                _attrs.TryGetValue(r.attr, out object v);
                bool holds = Holds(v, r.op, r.value);
                // Example rule hp < 10. When hp goes from 12 to 8, onAdd fires with 8. Setting 5
                // next fires nothing, and setting 15 fires onRemove with 15.
                if (holds && _states.Add(r.state.name))
                    _onAdd?.Invoke(this, r.state, v);
                else if (!holds && _states.Remove(r.state.name))
                    _onRemove?.Invoke(this, r.state, v);
            }
        }

        private static bool Holds(object a, string op, object b)
        {
            if (IsNumber(a) && IsNumber(b))
            {
                int c = Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
                switch (op)
                {
                    case "==": return c == 0;
                    case "!=": return c != 0;
                    case ">": return c > 0;
                    case ">=": return c >= 0;
                    case "<": return c < 0;
                    case "<=": return c <= 0;
                }
                // An unknown operator is false for numbers.
                return false;
            }
            // For non-numbers only "==" and "!=" work, using Equals, so the number 1 and the
            // string "1" differ; any other operator is false.
            return op == "==" ? Equals(a, b) : op == "!=" && !Equals(a, b);
        }

        private static bool IsNumber(object o)
        {
            return o is int || o is long || o is float || o is double;
        }

        // 配置（JsonData）里的单个值转成 bool/string/double；对象保持 JsonData
        private static object Plain(object o)
        {
            // Values that are not JsonData, such as those from SetAttr, pass through unchanged.
            JsonData j = o as JsonData;
            if (j == null || j.IsObject)
                return o;
            if (j.IsBoolean)
                return (bool)j;
            if (j.IsString)
                return (string)j;
            // Every remaining JSON value, int, long or double, becomes double, so a config 5 and a
            // SetAttr 5.0 compare equal.
            return (double)j;
        }
    }
}
