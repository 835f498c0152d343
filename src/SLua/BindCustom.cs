/*
 * Gathers the static reg methods of many Lua_ wrapper types into one array of Action<IntPtr>
 * delegates, which a class tagged with the LuaBinder attribute hands out through a single static
 * method.
 */
namespace SLua {
    using System;
    using UnityEngine;

    /// <summary>
    /// The attribute is applied with the argument 3, and nothing in this class reads that value
    /// itself.
    /// </summary>
    [LuaBinder(3)]
    public class BindCustom {
        /// <summary>
        /// Keeps no state between calls and builds a fresh array each time, so a caller can keep or
        /// change the array it gets without affecting later calls.
        /// </summary>
        public static Action<IntPtr>[] GetBindList() {
            // Each element is a method group converted to Action<IntPtr>, so every listed reg must
            // be static, take one IntPtr and return void, or this line will not compile. The
            // entries sit in the order they are written here. Adding a wrapper type means adding
            // its reg here. Removing or renaming a listed wrapper class breaks compilation. The
            // array itself would accept the same reg twice.
            return new Action<IntPtr>[] { Lua_DG_Tweening_Core_ABSAnimationComponent.reg, Lua_DG_Tweening_DOTweenAnimation.reg, Lua_DG_Tweening_DOTweenAnimationExtensions.reg, Lua_Model_Vos_ChatType.reg, Lua_Model_Vos_ChatVo.reg, Lua_PureMVC_Patterns_Notifier.reg, Lua_PureMVC_Patterns_Mediator.reg, Lua_Mvc_View_ClientMediator.reg, Lua_Client_UIFramework_UI_Page.reg, Lua_UI_UIDialog.reg, Lua_UI_UIDialog_DialogType.reg, Lua_UI_UIDialog_DialogTitle.reg, Lua_UI_UIDialog_DialogInfo.reg, Lua_UI_UILoadGame.reg, Lua_UI_UILoading.reg, Lua_UI_ChatNode.reg, Lua_UI_InAppPurchasing.reg, Lua_UI_EmojiText.reg, Lua_System_Collections_Generic_List_1_int.reg, Lua_System_Collections_Generic_Dictionary_2_int_string.reg, Lua_System_String.reg, Lua_System_Collections_Generic_List_1_string.reg, Lua_System_Collections_Generic_List_1_System_Object.reg, Lua_FileUtils.reg, Lua_PureMVC_Patterns_MacroCommand.reg, Lua_PureMVC_Patterns_SimpleCommand.reg, Lua_Debuger.reg, Lua_PureMVC_Patterns_Proxy.reg, Lua_PureMVC_Patterns_Notification.reg, Lua_PureMVC_Patterns_Observer.reg, Lua_PureMVC_Patterns_Facade.reg, Lua_AppFacade.reg, Lua_LuaCommand.reg, Lua_LuaProxy.reg, Lua_LuaMediator.reg, Lua_UIType.reg, Lua_UIMode.reg, Lua_UICollider.reg, Lua_Client_UIFramework_UI_LuaPage.reg, Lua_Binding.reg, Lua_DG_Tweening_Tween.reg, Lua_DG_Tweening_Tweener.reg, Lua_Util_Tool.reg, Lua_Native_SdkMgr.reg, Lua_Setting.reg, Lua_DataCollect.reg, Lua_LuaMgr_LuaHelper.reg, Lua_NetImage.reg, Lua_LuaTableDataSource.reg, Lua_UI_ListView_TableView.reg, Lua_UI_ListView_ITableViewCell.reg, Lua_RecordSoundButton.reg, Lua_Util_SoundManager.reg, Lua_Util_Audio.reg, Lua_SimpleJson_JsonObject.reg, Lua_SimpleJson_JsonArray.reg, Lua_Pomelo_DotNetClient_PomeloClient.reg, Lua_Pomelo_DotNetClient_NetWorkState.reg, Lua_Util_SpriteManager.reg, Lua_DG_Tweening_Ease.reg, Lua_Data_Table.reg, Lua_Data_TableReader.reg, Lua_TinyJSON_Node.reg, Lua_TinyJSON_Node_ArrayNode.reg, Lua_TinyJSON_Node_BoolNode.reg, Lua_TinyJSON_Node_EmptyNode.reg, Lua_TinyJSON_Node_IntNode.reg, Lua_TinyJSON_Node_NullNode.reg, Lua_TinyJSON_Node_NumberNode.reg, Lua_TinyJSON_Node_StringNode.reg, Lua_TinyJSON_Node_TableNode.reg, Lua_TinyJSON_Node_UIntNode.reg, Lua_Util_ResourceMgr.reg, Lua_ResDestroy.reg, Lua_Util_AssetBundleMgr.reg, Lua_Util_AudioManager.reg, Lua_EmojiAnimation.reg, Lua_System_DateTime.reg, Lua_UnityEngine_UI_Extensions_UIFlippable.reg, Lua_UIRectContent.reg, Lua_Client_UIFramework_UI_Root.reg, Lua_FrameAnimationUgui.reg, Lua_Config_AppConfig.reg, Lua_LocalizationMgr.reg, Lua_Umeng_GA.reg, Lua_Util_SimpleTimer.reg, Lua_System_IO_Path.reg, Lua_SimpleJson_SimpleJson.reg, Lua_DG_Tweening_DOTween.reg, Lua_DG_Tweening_Sequence.reg, Lua_DG_Tweening_RotateMode.reg, Lua_DG_Tweening_ScrambleMode.reg, Lua_EventTriggerListener.reg, Lua_UniWebView.reg, Lua_FacebookHelper.reg, Lua_Kakera_Unimgpicker.reg };
        }
    }
}
