/*
 * Adapts a Lua table into a UI page. The constructor looks up the table's Active, Hide, Refresh,
 * Awake, OnClick, OnPress and OnValueChange functions once and caches them. Each page override
 * forwards to the matching function, passing the table as the first argument. Where a function is
 * missing, Active, Hide, OnClick and OnValueChange fall back to the base page behaviour, while
 * Refresh and OnPress do nothing. Awake stores gameObject and transform in the table, and OnBind
 * writes bound objects into the same table by name.
 */
using UnityEngine;
using UnityEngine.UI;
using SLua;
using System;

namespace Client.UIFramework.UI {
    public class LuaPage : Page {

        // ====================================================================

        private LuaTable target;
        private LuaFunction onActive;
        private LuaFunction onHide;
        private LuaFunction onRefresh;
        private LuaFunction onAwake;
        private LuaFunction onClick;
        private LuaFunction onPress;
        private LuaFunction onValueChange;

        // ====================================================================

        public LuaPage(String uipath, LuaTable target, UIType type, UIMode mod, UICollider col) : base(type, mod, col) {
            Target = target;
            this.uiPath = uipath;
            // With a null table no callbacks are cached, so every override falls back to the base
            // page or does nothing.
            if (target == null) {
                return;
            }
            onActive = target["Active"] as LuaFunction;
            onHide = target["Hide"] as LuaFunction;
            onRefresh = target["Refresh"] as LuaFunction;
            onAwake = target["Awake"] as LuaFunction;
            onClick = target["OnClick"] as LuaFunction;
            onPress = target["OnPress"] as LuaFunction;
            onValueChange = target["OnValueChange"] as LuaFunction;
        }

        // ====================================================================

        public LuaTable Target {
            get { return target; }
            set { target = value; }
        }

        // ====================================================================

        override public void Awake(GameObject go) {
            if (Target == null) {
                return;
            }
            // The Binding component is optional; without one no binding is initialised, but the
            // Lua table still receives gameObject and transform.
            binding = go.GetComponent<Binding>();
            if (binding) {
                binding.InitBinding(this);
            }
            Target["gameObject"] = go;
            Target["transform"] = go.transform;

            if (onAwake != null) {
                onAwake.call(Target, go);
            }
        }

        override public void Refresh() {
            if (onRefresh != null) {
                onRefresh.call(Target);
            }
        }

        override public void Active() {
            if (onActive != null) {
                // The Lua callback replaces base activation entirely, so the active flag must be
                // set here before calling it.
                isActived = true;
                onActive.call(Target);
                RectTransform rect = gameObject.GetComponent<RectTransform>();
                // Setting the sibling index to the parent's child count moves the page to the last
                // slot, so it draws above its siblings.
                rect.SetSiblingIndex(transform.parent.childCount);
            } else {
                base.Active();
            }
        }

        override public void Hide() {
            if (onHide != null) {
                isActived = false;
                onHide.call(Target);
            } else {
                base.Hide();
            }
        }

        override public bool OnClick(Button btn, string name) {
            if (onClick != null) {
                object o = onClick.call(Target, btn, name);
                // A Lua function that returns nothing yields null, which counts as true; any other
                // result is cast to bool.
                if (o == null) {
                    return true;
                }
                return (bool)o;
            } else {
                return base.OnClick(btn, name);
            }
        }

        override public void OnPress(string name, bool isPress) {
            if (onPress != null) {
                onPress.call(Target, name, isPress);
            }
        }

        override public bool OnValueChange(Toggle toggle, string name, bool ret) {
            if (onValueChange != null) {
                return (bool)onValueChange.call(Target, toggle, name, ret);
            } else {
                return base.OnValueChange(toggle, name, ret);
            }
        }

        override public void OnBind(string name, UnityEngine.Object o) {
            if (Target == null) {
                return;
            }
            // A later bind with the same name overwrites the earlier object stored under that key
            // in the table.
            Target[name] = o;
        }
    }
}
