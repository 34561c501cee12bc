/// <summary>
/// Makes the game's own classes, engine types and delegate types usable from a Lua state in one
/// startup pass. Bind walks a fixed tree of modules and calls each wrapper's Register inside the
/// module that matches its C# namespace. It registers delegate constructors as plain functions
/// under the module of the type that declares the delegate. Those constructors share one body: take
/// a Lua function and an optional table, build the named delegate through DelegateFactory, and push
/// it back. Fifteen engine types are not registered during Bind; only preload openers are recorded
/// for them, and each opener registers its wrapper into the UnityEngine module when a script loads
/// that name.
/// </summary>
public static class LuaBinder
{
    /// <summary>
    /// Scripts can only see these names after this has run against the given state. The body is one
    /// balanced stack of BeginModule/EndModule calls opened at the root, then a separate preload
    /// block, then a log line with the time spent. Each BeginModule is closed by a matching
    /// EndModule before its next sibling opens. Dropping one EndModule would file every later
    /// registration one level deeper than its namespace.
    /// </summary>
    public static void Bind(LuaInterface.LuaState L)
    {
        // Real time in seconds, taken before any registration, so the log at the end measures the
        // whole pass; realtimeSinceStartup keeps advancing even when Time.timeScale is zero, so
        // game speed does not distort the figure.
        float start = UnityEngine.Time.realtimeSinceStartup;
        // A null name opens the root of the module tree, so the wrappers registered from here up
        // to the first named module land as top-level names rather than inside a namespace table.
        // This call is closed by the EndModule after the HttpRequestLoader block, just before the
        // preload section.
        L.BeginModule(null);
        FilterNameUtilWrap.Register(L);
        FilterWordUtilWrap.Register(L);
        SoundAudioWrap.Register(L);
        UIDragScrollViewWrap.Register(L);
        UIPopupListWrap.Register(L);
        UIPanelWrap.Register(L);
        UILabelWrap.Register(L);
        UIButtonWrap.Register(L);
        NGUITextWrap.Register(L);
        UIGridWrap.Register(L);
        UISliderWrap.Register(L);
        DataTableWrap.Register(L);
        LuaDataTableItemWrap.Register(L);
        FileToolsWrap.Register(L);
        GameStarterWrap.Register(L);
        DefaultUIWrap.Register(L);
        LoadAssetItemWrap.Register(L);
        PrepareAssetsLoaderMgrWrap.Register(L);
        FNSdkCallbackUnityWrap.Register(L);
        FNSdkWrap.Register(L);
        LoomWrap.Register(L);
        GlobalTimerWrap.Register(L);
        HttpLoginRequestV2Wrap.Register(L);
        HalfScreenEditBoxListenerWrap.Register(L);
        GameConfigWrap.Register(L);
        FPSWrap.Register(L);
        LoggerWrap.Register(L);
        UICameraAdjustorWrap.Register(L);
        GameSettingsWrap.Register(L);
        CommonResourceDefineWrap.Register(L);
        GameDispatcherWrap.Register(L);
        URLConstWrap.Register(L);
        PopUpManagerWrap.Register(L);
        LuaPanelWrap.Register(L);
        MyButtonWrap.Register(L);
        MessageBoxWrap.Register(L);
        ButtonHandlePlaySoundWrap.Register(L);
        LuaMonoBehaviourWrap.Register(L);
        GameObjectEventListenerWrap.Register(L);
        XMLReaderWrap.Register(L);
        UIDebugLoginWrap.Register(L);
        UIDebugServerSelectWrap.Register(L);
        RapidBlurEffectWrap.Register(L);
        UICameraWrap.Register(L);
        UIInputWrap.Register(L);
        NGUIToolsWrap.Register(L);
        UISpriteWrap.Register(L);
        UISpriteAnimationWrap.Register(L);
        UIEventListenerWrap.Register(L);
        UIAnchorWrap.Register(L);
        UITextureWrap.Register(L);
        UIScrollViewWrap.Register(L);
        UIProgressBarWrap.Register(L);
        UIScrollBarWrap.Register(L);
        UIWidgetWrap.Register(L);
        TweenPositionWrap.Register(L);
        UITweenerWrap.Register(L);
        EventDelegateWrap.Register(L);
        TweenAlphaWrap.Register(L);
        TweenScaleWrap.Register(L);
        TweenFillAmountWrap.Register(L);
        MyDragItemWrap.Register(L);
        AppPerMonitoringWrap.Register(L);
        HttpRequestLoaderWrap.Register(L);
        ChatCallBackWrap.Register(L);
        EffectComponentWrap.Register(L);
        ExtensionsWrap.Register(L);
        TimerHeapWrap.Register(L);
        Singleton_FilterNameUtilWrap.Register(L);
        Singleton_FilterWordUtilWrap.Register(L);
        UIWidgetContainerWrap.Register(L);
        UIRectWrap.Register(L);
        UIButtonColorWrap.Register(L);
        UITableWrap.Register(L);
        BaseWrap.Register(L);
        ManagerWrap.Register(L);
        SingletonMonoBehaviour_Engine_SoundManagerWrap.Register(L);
        SingletonMonoBehaviour_GameStarterWrap.Register(L);
        SingletonMonoBehaviour_GlobalTimerWrap.Register(L);
        Singleton_Engine_ViewLoaderMgrWrap.Register(L);
        Singleton_PopUpManagerWrap.Register(L);
        BasePanelWrap.Register(L);
        // UIDragDropItem ends the flat root-level run; every named module that follows is a child
        // of the root opened above.
        UIDragDropItemWrap.Register(L);

        // A nested namespace is expressed by opening a module named after it while still inside
        // the root, so the Debugger wrapper is filed under a LuaInterface table, mirroring the C#
        // namespace of LuaInterface.Debugger.
        L.BeginModule("LuaInterface");
        LuaInterface_DebuggerWrap.Register(L);
        L.EndModule();

        // The class wrappers are registered first; MobileMovieTexture is then reopened as a child
        // module to hold its delegate constructor, so the class and the constructor share one name
        // path. Two EndModule calls close the child and then OBDAVIA.
        L.BeginModule("OBDAVIA");
        OBDAVIA_MobileMovieManagerWrap.Register(L);
        OBDAVIA_MobileMovieTextureWrap.Register(L);
        // These nested modules give delegate constructors a path under their owning type, so a
        // script calls OBDAVIA.MobileMovieTexture.OnFinished(fn).
        L.BeginModule("MobileMovieTexture");
        L.RegFunction("OnFinished", OBDAVIA_MobileMovieTexture_OnFinished);
        L.EndModule();
        L.EndModule();

        // Everything up to the EndModule after the AudioClip block goes into the UnityEngine
        // table. Unity's enum types listed here, such as TextureFormat, CameraClearFlags,
        // LightType, KeyCode, Space, WrapMode and DepthTextureMode, sit beside the class wrappers
        // in the same table.
        L.BeginModule("UnityEngine");
        UnityEngine_ComponentWrap.Register(L);
        UnityEngine_BehaviourWrap.Register(L);
        UnityEngine_MonoBehaviourWrap.Register(L);
        UnityEngine_GameObjectWrap.Register(L);
        UnityEngine_TransformWrap.Register(L);
        UnityEngine_TrackedReferenceWrap.Register(L);
        UnityEngine_ApplicationWrap.Register(L);
        UnityEngine_PhysicsWrap.Register(L);
        UnityEngine_ColliderWrap.Register(L);
        UnityEngine_TimeWrap.Register(L);
        UnityEngine_TextureWrap.Register(L);
        UnityEngine_Texture2DWrap.Register(L);
        UnityEngine_TextureFormatWrap.Register(L);
        UnityEngine_ShaderWrap.Register(L);
        UnityEngine_MaterialWrap.Register(L);
        UnityEngine_RendererWrap.Register(L);
        UnityEngine_WWWWrap.Register(L);
        UnityEngine_ScreenWrap.Register(L);
        UnityEngine_CameraWrap.Register(L);
        UnityEngine_CameraClearFlagsWrap.Register(L);
        UnityEngine_AudioClipWrap.Register(L);
        UnityEngine_AudioSourceWrap.Register(L);
        UnityEngine_AssetBundleWrap.Register(L);
        UnityEngine_ParticleSystemWrap.Register(L);
        UnityEngine_AsyncOperationWrap.Register(L);
        UnityEngine_LightWrap.Register(L);
        UnityEngine_LightTypeWrap.Register(L);
        UnityEngine_SleepTimeoutWrap.Register(L);
        UnityEngine_AnimatorWrap.Register(L);
        UnityEngine_InputWrap.Register(L);
        UnityEngine_KeyCodeWrap.Register(L);
        UnityEngine_SkinnedMeshRendererWrap.Register(L);
        UnityEngine_SpaceWrap.Register(L);
        UnityEngine_ParticleSystemRendererWrap.Register(L);
        UnityEngine_BoxCollider2DWrap.Register(L);
        UnityEngine_AnimationBlendModeWrap.Register(L);
        UnityEngine_QueueModeWrap.Register(L);
        UnityEngine_PlayModeWrap.Register(L);
        UnityEngine_WrapModeWrap.Register(L);
        UnityEngine_QualitySettingsWrap.Register(L);
        UnityEngine_RenderSettingsWrap.Register(L);
        UnityEngine_SpriteRendererWrap.Register(L);
        UnityEngine_SpriteWrap.Register(L);
        UnityEngine_RandomWrap.Register(L);
        UnityEngine_ResourcesWrap.Register(L);
        UnityEngine_DepthTextureModeWrap.Register(L);
        UnityEngine_RectWrap.Register(L);
        UnityEngine_PlayerPrefsWrap.Register(L);
        UnityEngine_Physics2DWrap.Register(L);
        UnityEngine_TextAssetWrap.Register(L);
        UnityEngine_SystemInfoWrap.Register(L);
        UnityEngine_ResolutionWrap.Register(L);
        UnityEngine_Collider2DWrap.Register(L);
        // UnityEngine.Experimental.Director is two levels below UnityEngine, so two modules are
        // opened and two closed before the next sibling block starts; the Director wrapper never
        // shares a table with the UnityEngine classes.
        L.BeginModule("Experimental");
        L.BeginModule("Director");
        UnityEngine_Experimental_Director_DirectorPlayerWrap.Register(L);
        L.EndModule();
        L.EndModule();

        // Delegate types declared in or inside Unity types get constructor functions in child
        // modules: Events here, then Application, Camera and AudioClip. The last three share their
        // names with class tables registered above, so each constructor sits under its owning
        // class's path, e.g. UnityEngine.Camera.CameraCallback.
        L.BeginModule("Events");
        L.RegFunction("UnityAction", UnityEngine_Events_UnityAction);
        L.EndModule();

        L.BeginModule("Application");
        L.RegFunction("LogCallback", UnityEngine_Application_LogCallback);
        L.RegFunction("AdvertisingIdentifierCallback", UnityEngine_Application_AdvertisingIdentifierCallback);
        L.EndModule();

        L.BeginModule("Camera");
        L.RegFunction("CameraCallback", UnityEngine_Camera_CameraCallback);
        L.EndModule();

        L.BeginModule("AudioClip");
        L.RegFunction("PCMReaderCallback", UnityEngine_AudioClip_PCMReaderCallback);
        L.RegFunction("PCMSetPositionCallback", UnityEngine_AudioClip_PCMSetPositionCallback);
        L.EndModule();
        

        // Closes UnityEngine. Every module opened inside it has already been closed, which keeps
        // Engine below as a sibling of UnityEngine rather than a child.
        L.EndModule();

        // Engine gets its class wrappers first, then the EventCallback constructor on the Engine
        // table itself, then child modules for the delegates declared inside SoundManager,
        // ResourceManager and GameTools.
        L.BeginModule("Engine");
        Engine_ShadersWrap.Register(L);
        Engine_ResourceManagerForLuaWrap.Register(L);
        Engine_SoundManagerWrap.Register(L);
        Engine_TimerManagerWrap.Register(L);
        Engine_ResourceManagerWrap.Register(L);
        Engine_GameToolsWrap.Register(L);
        Engine_GameDefineWrap.Register(L);
        Engine_GameEventWrap.Register(L);
        Engine_ViewLoaderMgrWrap.Register(L);
        Engine_ResourceWrap.Register(L);
        Engine_NameCreatorWrap.Register(L);
        Engine_ResourceDownloadTaskWrap.Register(L);
        Engine_ErrorsWrap.Register(L);
        Engine_LuaComponentWrap.Register(L);
        Engine_ByteArrayWrap.Register(L);
        Engine_AtlasJsonParserWrap.Register(L);
        Engine_RenderQueueModifierWrap.Register(L);
        Engine_SendSerialBufWrap.Register(L);
        Engine_ReceiveSerialBufWrap.Register(L);
        Engine_NetSocketManagerWrap.Register(L);
        Engine_EventDispatcherWrap.Register(L);
        // The constructor builds typeof(Engine.EventCallback), a delegate declared directly in the
        // Engine namespace rather than inside a class, so it is registered on the Engine table
        // instead of a child module.
        L.RegFunction("EventCallback", Engine_EventCallback);
        L.BeginModule("SoundManager");
        L.RegFunction("OnPlayVoiceEnd", Engine_SoundManager_OnPlayVoiceEnd);
        L.EndModule();

        // ResourceManager declares six delegate types; each gets its own constructor here,
        // reachable as Engine.ResourceManager.<Name>(fn) or Engine.ResourceManager.<Name>(fn,
        // self).
        L.BeginModule("ResourceManager");
        L.RegFunction("BundleVersionLoaded", Engine_ResourceManager_BundleVersionLoaded);
        L.RegFunction("DownLoadCallBack", Engine_ResourceManager_DownLoadCallBack);
        L.RegFunction("DownLoadCallBackPerAsset", Engine_ResourceManager_DownLoadCallBackPerAsset);
        L.RegFunction("DownloadBeginCallBack", Engine_ResourceManager_DownloadBeginCallBack);
        L.RegFunction("DownLoadFailCallBack", Engine_ResourceManager_DownLoadFailCallBack);
        L.RegFunction("FinishTaskCallBack", Engine_ResourceManager_FinishTaskCallBack);
        L.EndModule();

        L.BeginModule("GameTools");
        L.RegFunction("IsDependAtlas", Engine_GameTools_IsDependAtlas);
        L.EndModule();
        L.EndModule();

        // System holds two class wrappers and the constructors for every generic System delegate
        // exposed here. Lua names cannot carry angle brackets or commas, so each generic instance
        // is flattened: System.Action<int, int> is registered as Action_int_int, and
        // Predicate<KeyValuePair<int, float>> becomes
        // Predicate_System_Collections_Generic_KeyValuePair_int_float, with the argument's full
        // namespace joined by underscores.
        L.BeginModule("System");
        System_UriWrap.Register(L);
        System_MarshalByRefObjectWrap.Register(L);
        L.RegFunction("Action", System_Action);
        L.RegFunction("Action_object", System_Action_object);
        L.RegFunction("Action_int_int", System_Action_int_int);
        L.RegFunction("Action_Engine_Resource", System_Action_Engine_Resource);
        L.RegFunction("Action_uint", System_Action_uint);
        L.RegFunction("Func_uint", System_Func_uint);
        L.RegFunction("Action_UnityEngine_WWW", System_Action_UnityEngine_WWW);
        L.RegFunction("Action_string", System_Action_string);
        L.RegFunction("Action_UnityEngine_GameObject", System_Action_UnityEngine_GameObject);
        L.RegFunction("Action_MyButton", System_Action_MyButton);
        // The Predicate, Action and Comparison constructors for ulong, long, EventDelegate, uint,
        // string and byte match the parameter types of List<T>.Find, List<T>.ForEach and
        // List<T>.Sort in .NET, and lists of those element types are registered under
        // System.Collections.Generic below.
        L.RegFunction("Predicate_ulong", System_Predicate_ulong);
        L.RegFunction("Action_ulong", System_Action_ulong);
        L.RegFunction("Comparison_ulong", System_Comparison_ulong);
        L.RegFunction("Predicate_long", System_Predicate_long);
        L.RegFunction("Action_long", System_Action_long);
        L.RegFunction("Comparison_long", System_Comparison_long);
        L.RegFunction("Predicate_EventDelegate", System_Predicate_EventDelegate);
        L.RegFunction("Action_EventDelegate", System_Action_EventDelegate);
        L.RegFunction("Comparison_EventDelegate", System_Comparison_EventDelegate);
        L.RegFunction("Predicate_uint", System_Predicate_uint);
        L.RegFunction("Comparison_uint", System_Comparison_uint);
        L.RegFunction("Predicate_string", System_Predicate_string);
        L.RegFunction("Comparison_string", System_Comparison_string);
        L.RegFunction("Predicate_byte", System_Predicate_byte);
        L.RegFunction("Action_byte", System_Action_byte);
        L.RegFunction("Comparison_byte", System_Comparison_byte);
        // KeyValuePair<int, float> gets its own Predicate/Action/Comparison set to pair with the
        // List of that pair type registered further down; the long names come from spelling out
        // the argument's full type name.
        L.RegFunction("Predicate_System_Collections_Generic_KeyValuePair_int_float", System_Predicate_System_Collections_Generic_KeyValuePair_int_float);
        L.RegFunction("Action_System_Collections_Generic_KeyValuePair_int_float", System_Action_System_Collections_Generic_KeyValuePair_int_float);
        L.RegFunction("Comparison_System_Collections_Generic_KeyValuePair_int_float", System_Comparison_System_Collections_Generic_KeyValuePair_int_float);

        // System.IO holds StringReader and TextReader in one child module, closed before
        // Collections opens so the two stay siblings under System.
        L.BeginModule("IO");
        System_IO_StringReaderWrap.Register(L);
        System_IO_TextReaderWrap.Register(L);
        L.EndModule();

        // Collections.Generic is two modules deep. Its list, pair and dictionary instances use the
        // same underscore flattening as the delegate names, e.g. List<ulong> is registered through
        // System_Collections_Generic_List_ulongWrap.
        L.BeginModule("Collections");
        L.BeginModule("Generic");
        System_Collections_Generic_List_ulongWrap.Register(L);
        System_Collections_Generic_List_longWrap.Register(L);
        System_Collections_Generic_List_EventDelegateWrap.Register(L);
        System_Collections_Generic_List_uintWrap.Register(L);
        System_Collections_Generic_List_stringWrap.Register(L);
        System_Collections_Generic_List_byteWrap.Register(L);
        System_Collections_Generic_KeyValuePair_int_floatWrap.Register(L);
        System_Collections_Generic_List_System_Collections_Generic_KeyValuePair_int_floatWrap.Register(L);
        System_Collections_Generic_Dictionary_string_UnityEngine_RectWrap.Register(L);
        System_Collections_Generic_KeyValuePair_string_UnityEngine_RectWrap.Register(L);
        // An enumerator nested inside a generic dictionary gets a module named with the
        // dictionary's C# spelling, angle brackets included, so the enumerator for
        // Dictionary<int,float> hangs off a table keyed by the literal string
        // "Dictionary<int,float>"; Lua code reaches it with bracket indexing and a quoted key, not
        // with a dotted field name.
        L.BeginModule("Dictionary<int,float>");
        System_Collections_Generic_Dictionary_int_float_EnumeratorWrap.Register(L);
        L.EndModule();
        // Dictionary<string,UnityEngine.Rect> contains a dot, and its module path is split at that
        // dot, so its enumerator sits two modules deep: "Dictionary<string,UnityEngine" and then
        // "Rect>" inside it. Both are closed by the two EndModule calls after the enumerator,
        // before Generic closes.
        L.BeginModule("Dictionary<string,UnityEngine");
        L.BeginModule("Rect>");
        System_Collections_Generic_Dictionary_string_UnityEngine_Rect_EnumeratorWrap.Register(L);
        L.EndModule();
        L.EndModule();
        // Three EndModule calls in a row unwind Generic, Collections and System, returning to the
        // root for the UI blocks that follow.
        L.EndModule();
        L.EndModule();
        L.EndModule();

        // UILabel and NGUIText get child modules for the types declared inside them (Effect,
        // Overflow and Crispness, and Alignment); these modules share names with the class
        // wrappers registered at the root.
        L.BeginModule("UILabel");
        UILabel_EffectWrap.Register(L);
        UILabel_OverflowWrap.Register(L);
        UILabel_CrispnessWrap.Register(L);
        L.EndModule();

        L.BeginModule("NGUIText");
        NGUIText_AlignmentWrap.Register(L);
        L.EndModule();

        // LuaFramework, com.engine.utils, Game and game.modules.battle.pathFinding follow one
        // rule: one module per segment of the namespace, closed in reverse order.
        L.BeginModule("LuaFramework");
        LuaFramework_UtilWrap.Register(L);
        LuaFramework_WrapGridWrap.Register(L);
        LuaFramework_AppConstWrap.Register(L);
        LuaFramework_LuaHelperWrap.Register(L);
        LuaFramework_LuaBehaviourWrap.Register(L);
        LuaFramework_LuaManagerWrap.Register(L);
        L.EndModule();

        // com.engine.utils needs three nested modules; the three EndModule calls after
        // LuaTableUtil unwind them innermost first.
        L.BeginModule("com");
        L.BeginModule("engine");
        L.BeginModule("utils");
        com_engine_utils_LuaTableUtilWrap.Register(L);
        L.EndModule();
        L.EndModule();
        L.EndModule();

        // Game with a capital G holds five class wrappers and no delegate constructors.
        L.BeginModule("Game");
        Game_ObjectCacheWrap.Register(L);
        Game_StaticAPIWrap.Register(L);
        Game_ControllerSetupWrap.Register(L);
        Game_Vector2ExtWrap.Register(L);
        Game_MovieClipWrap.Register(L);
        L.EndModule();

        // MyButton's child module holds both a wrapper for its nested ButtonType and the
        // constructor for its nested ButtonHandler delegate.
        L.BeginModule("MyButton");
        MyButton_ButtonTypeWrap.Register(L);
        L.RegFunction("ButtonHandler", MyButton_ButtonHandler);
        L.EndModule();

        // The lower-case game is a different key from Game above, because Lua table keys are
        // case-sensitive. Four modules are opened for game.modules.battle.pathFinding and four are
        // closed after its two wrappers.
        L.BeginModule("game");
        L.BeginModule("modules");
        L.BeginModule("battle");
        L.BeginModule("pathFinding");
        game_modules_battle_pathFinding_DirVecPathFindUtilWrap.Register(L);
        game_modules_battle_pathFinding_UnitGODataWrap.Register(L);
        L.EndModule();
        L.EndModule();
        L.EndModule();
        L.EndModule();

        // From here to the final EndModule each block only adds delegate constructors for delegate
        // types declared inside root-level classes, one RegFunction per delegate, named exactly as
        // the nested delegate type.
        L.BeginModule("UIPopupList");
        L.RegFunction("LegacyEvent", UIPopupList_LegacyEvent);
        L.EndModule();

        L.BeginModule("UIPanel");
        L.RegFunction("OnGeometryUpdated", UIPanel_OnGeometryUpdated);
        L.RegFunction("OnClippingMoved", UIPanel_OnClippingMoved);
        L.EndModule();

        L.BeginModule("UIWidget");
        L.RegFunction("OnDimensionsChanged", UIWidget_OnDimensionsChanged);
        L.RegFunction("HitCheck", UIWidget_HitCheck);
        L.EndModule();

        L.BeginModule("UIGrid");
        L.RegFunction("OnReposition", UIGrid_OnReposition);
        L.EndModule();

        L.BeginModule("UIProgressBar");
        L.RegFunction("OnDragFinished", UIProgressBar_OnDragFinished);
        L.EndModule();

        L.BeginModule("DataTable");
        L.RegFunction("InitDelegate", DataTable_InitDelegate);
        L.EndModule();

        L.BeginModule("UITable");
        L.RegFunction("OnReposition", UITable_OnReposition);
        L.EndModule();

        L.BeginModule("UIScrollView");
        L.RegFunction("OnDragFinished", UIScrollView_OnDragFinished);
        L.RegFunction("OnDragStarted", UIScrollView_OnDragStarted);
        L.EndModule();

        L.BeginModule("EventDelegate");
        L.RegFunction("Callback", EventDelegate_Callback);
        L.EndModule();

        L.BeginModule("DefaultUI");
        L.RegFunction("EffectAndMovieDelegate", DefaultUI_EffectAndMovieDelegate);
        L.EndModule();

        // PrepareAssetsLoaderMgr's four delegate types give a Complete and a Progress form for
        // both bundle versions and assets, each with its own constructor.
        L.BeginModule("PrepareAssetsLoaderMgr");
        L.RegFunction("BundleVersionLoadComplete", PrepareAssetsLoaderMgr_BundleVersionLoadComplete);
        L.RegFunction("BundleVersionLoadProgress", PrepareAssetsLoaderMgr_BundleVersionLoadProgress);
        L.RegFunction("AssetsComplete", PrepareAssetsLoaderMgr_AssetsComplete);
        L.RegFunction("AssetsProgress", PrepareAssetsLoaderMgr_AssetsProgress);
        L.EndModule();

        L.BeginModule("HttpLoginRequestV2");
        L.RegFunction("HttpResultDelegate", HttpLoginRequestV2_HttpResultDelegate);
        L.RegFunction("HttpTimeOutDelegate", HttpLoginRequestV2_HttpTimeOutDelegate);
        L.EndModule();

        // GameObjectEventListener declares four callback delegate types, one each for click,
        // double click, press and drag, and each gets a separate constructor.
        L.BeginModule("GameObjectEventListener");
        L.RegFunction("ClickCallback", GameObjectEventListener_ClickCallback);
        L.RegFunction("DoubleClickCallback", GameObjectEventListener_DoubleClickCallback);
        L.RegFunction("PressCallback", GameObjectEventListener_PressCallback);
        L.RegFunction("DragCallback", GameObjectEventListener_DragCallback);
        L.EndModule();

        L.BeginModule("UICamera");
        L.RegFunction("OnScreenResize", UICamera_OnScreenResize);
        L.RegFunction("OnCustomInput", UICamera_OnCustomInput);
        L.EndModule();

        L.BeginModule("UIInput");
        L.RegFunction("OnValidate", UIInput_OnValidate);
        L.RegFunction("OnCommit", UIInput_OnCommit);
        L.EndModule();

        // UIEventListener declares six delegate types. A Lua function wrapped by VoidDelegate
        // cannot be used where a BoolDelegate is expected, because C# delegate types are not
        // interchangeable even when their shapes match.
        L.BeginModule("UIEventListener");
        L.RegFunction("VoidDelegate", UIEventListener_VoidDelegate);
        L.RegFunction("BoolDelegate", UIEventListener_BoolDelegate);
        L.RegFunction("FloatDelegate", UIEventListener_FloatDelegate);
        L.RegFunction("VectorDelegate", UIEventListener_VectorDelegate);
        L.RegFunction("ObjectDelegate", UIEventListener_ObjectDelegate);
        L.RegFunction("KeyCodeDelegate", UIEventListener_KeyCodeDelegate);
        L.EndModule();

        // MyDragItem's four delegates cover the check, start, move and end stages of a drag, each
        // with its own constructor.
        L.BeginModule("MyDragItem");
        L.RegFunction("OnDragCheckDelegate", MyDragItem_OnDragCheckDelegate);
        L.RegFunction("OnDragStartDelegate", MyDragItem_OnDragStartDelegate);
        L.RegFunction("OnDragMoveDelegate", MyDragItem_OnDragMoveDelegate);
        L.RegFunction("OnDragEndDelegate", MyDragItem_OnDragEndDelegate);
        L.EndModule();

        L.BeginModule("HttpRequestLoader");
        L.RegFunction("HTTP_COMPLETE_CALL", HttpRequestLoader_HTTP_COMPLETE_CALL);
        L.RegFunction("HTTP_PER_COMPELETE_CALL", HttpRequestLoader_HTTP_PER_COMPELETE_CALL);
        L.RegFunction("HTTP_ERROR_CALL", HttpRequestLoader_HTTP_ERROR_CALL);
        L.EndModule();
        // Closes the root opened at the start of Bind; everything after this uses the preload
        // mechanism rather than the module stack.
        L.EndModule();
        // Types listed between BeginPreLoad and EndPreLoad are not registered now. Each AddPreLoad
        // records a full dotted name, the static opener to run and the C# Type it stands for, so a
        // wrapper's registration cost is paid only if a script loads that name.
        L.BeginPreLoad();
        // Example: when a script loads "UnityEngine.MeshRenderer",
        // LuaOpen_UnityEngine_MeshRenderer runs and registers UnityEngine_MeshRendererWrap into
        // the UnityEngine module. A script that never loads it never pays for that registration.
        L.AddPreLoad("UnityEngine.MeshRenderer", LuaOpen_UnityEngine_MeshRenderer, typeof(UnityEngine.MeshRenderer));
        L.AddPreLoad("UnityEngine.ParticleEmitter", LuaOpen_UnityEngine_ParticleEmitter, typeof(UnityEngine.ParticleEmitter));
        L.AddPreLoad("UnityEngine.ParticleRenderer", LuaOpen_UnityEngine_ParticleRenderer, typeof(UnityEngine.ParticleRenderer));
        L.AddPreLoad("UnityEngine.ParticleAnimator", LuaOpen_UnityEngine_ParticleAnimator, typeof(UnityEngine.ParticleAnimator));
        L.AddPreLoad("UnityEngine.BoxCollider", LuaOpen_UnityEngine_BoxCollider, typeof(UnityEngine.BoxCollider));
        L.AddPreLoad("UnityEngine.MeshCollider", LuaOpen_UnityEngine_MeshCollider, typeof(UnityEngine.MeshCollider));
        L.AddPreLoad("UnityEngine.SphereCollider", LuaOpen_UnityEngine_SphereCollider, typeof(UnityEngine.SphereCollider));
        L.AddPreLoad("UnityEngine.CharacterController", LuaOpen_UnityEngine_CharacterController, typeof(UnityEngine.CharacterController));
        L.AddPreLoad("UnityEngine.CapsuleCollider", LuaOpen_UnityEngine_CapsuleCollider, typeof(UnityEngine.CapsuleCollider));
        L.AddPreLoad("UnityEngine.Animation", LuaOpen_UnityEngine_Animation, typeof(UnityEngine.Animation));
        L.AddPreLoad("UnityEngine.AnimationClip", LuaOpen_UnityEngine_AnimationClip, typeof(UnityEngine.AnimationClip));
        L.AddPreLoad("UnityEngine.AnimationState", LuaOpen_UnityEngine_AnimationState, typeof(UnityEngine.AnimationState));
        L.AddPreLoad("UnityEngine.BlendWeights", LuaOpen_UnityEngine_BlendWeights, typeof(UnityEngine.BlendWeights));
        L.AddPreLoad("UnityEngine.RenderTexture", LuaOpen_UnityEngine_RenderTexture, typeof(UnityEngine.RenderTexture));
        L.AddPreLoad("UnityEngine.Rigidbody", LuaOpen_UnityEngine_Rigidbody, typeof(UnityEngine.Rigidbody));
        L.EndPreLoad();
		// Logs the seconds elapsed since the start of Bind; for example, a start of 1.20 and an
		// end of 1.35 logs 0.15. The fifteen preload entries add little to this figure, since only
		// their entries were recorded and none of their wrappers ran Register.
		LuaInterface.Debugger.Log("Register lua type cost time: {0}", UnityEngine.Time.realtimeSinceStartup - start);
    }

	/// <summary>
	/// Delegate constructor for OBDAVIA.MobileMovieTexture.OnFinished. The attribute marks it as a
	/// LuaCSFunction callback, so the native Lua runtime can call this static method directly. It
	/// takes the raw lua_State pointer and returns how many results it left on the Lua stack. Every
	/// delegate constructor below repeats this body exactly and differs only in the delegate type
	/// handed to DelegateFactory.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OBDAVIA_MobileMovieTexture_OnFinished(System.IntPtr L)
	{
		// The try/catch keeps a managed exception from leaving this method toward its native
		// caller; the exception is handed to toluaL_exception instead.
		try
		{
			// The number of arguments decides the form: exactly one means a bare function, any
			// other count means a function plus a table.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// Slot 1 must be a Lua function. CheckLuaFunction validates it and returns the managed
			// LuaFunction handle before either branch runs, so a bad first argument fails here
			// whichever form was used.
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			// Example: OnFinished(fn) has a count of 1 and takes this branch; OnFinished(fn, obj)
			// has a count of 2 and takes the other. A count of 3 also takes the other branch, and
			// the third argument is never read.
			if (count == 1)
			{
				// DelegateFactory builds a delegate of exactly the requested type that calls func
				// when C# invokes it, and that delegate is pushed back as the single result.
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(OBDAVIA.MobileMovieTexture.OnFinished), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				// With a second argument present it must be a table; CheckLuaTable rejects
				// anything else, such as a number or string passed by mistake.
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				// The table is passed to DelegateFactory together with the function, so the
				// resulting delegate carries both.
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(OBDAVIA.MobileMovieTexture.OnFinished), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			// Either branch has pushed exactly one value, the delegate, so one result is reported
			// to Lua.
			return 1;
		}
		catch (System.Exception e)
		{
			// The value returned by toluaL_exception becomes this function's result, so the error
			// path reports through the library rather than as a count of pushed values.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UnityEngine.Events.UnityAction, reached from Lua as
	/// UnityEngine.Events.UnityAction(fn) or (fn, self). UnityAction takes no parameters and
	/// returns nothing, so anything the Lua function returns cannot reach C#.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UnityEngine_Events_UnityAction(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UnityEngine.Application.LogCallback, the delegate type Unity uses for log message
	/// notifications; it receives the message text, the stack trace and the LogType.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UnityEngine_Application_LogCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.LogCallback), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.LogCallback), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds Application.AdvertisingIdentifierCallback from a Lua function; the argument-count
	/// branch and the optional self table behave exactly as in the constructors above.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UnityEngine_Application_AdvertisingIdentifierCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds Camera.CameraCallback, whose single parameter is a Camera; registered in the Camera
	/// child module so it sits beside the Camera class table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UnityEngine_Camera_CameraCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Camera.CameraCallback), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Camera.CameraCallback), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds AudioClip.PCMReaderCallback, the delegate Unity calls to fill a float array with
	/// sample data, so the wrapped Lua function receives that array when Unity asks for samples.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UnityEngine_AudioClip_PCMReaderCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMReaderCallback), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMReaderCallback), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds AudioClip.PCMSetPositionCallback, which Unity calls with the new sample position as
	/// an int when playback position changes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UnityEngine_AudioClip_PCMSetPositionCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds Engine.EventCallback. Unlike the other Engine delegates it is declared at namespace
	/// level, which is why Bind registers this constructor on the Engine table itself.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Engine_EventCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.EventCallback), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.EventCallback), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds Engine.SoundManager.OnPlayVoiceEnd; Lua reaches it as
	/// Engine.SoundManager.OnPlayVoiceEnd(fn) or with a self table as the second argument.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Engine_SoundManager_OnPlayVoiceEnd(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.SoundManager.OnPlayVoiceEnd), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.SoundManager.OnPlayVoiceEnd), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// First of six ResourceManager constructors; this one wraps a Lua function as
	/// Engine.ResourceManager.BundleVersionLoaded.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Engine_ResourceManager_BundleVersionLoaded(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.ResourceManager.BundleVersionLoaded), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.ResourceManager.BundleVersionLoaded), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Wraps a Lua function as ResourceManager.DownLoadCallBack. A second argument that is not a
	/// table, such as a string, is rejected by CheckLuaTable before any delegate is built.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Engine_ResourceManager_DownLoadCallBack(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.ResourceManager.DownLoadCallBack), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.ResourceManager.DownLoadCallBack), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Wraps a Lua function as ResourceManager.DownLoadCallBackPerAsset; only the delegate type
	/// differs from DownLoadCallBack, and C# will not accept one where the other is declared.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Engine_ResourceManager_DownLoadCallBackPerAsset(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.ResourceManager.DownLoadCallBackPerAsset), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.ResourceManager.DownLoadCallBackPerAsset), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Wraps a Lua function as ResourceManager.DownloadBeginCallBack; the Lua path uses this exact
	/// spelling, Engine.ResourceManager.DownloadBeginCallBack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Engine_ResourceManager_DownloadBeginCallBack(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.ResourceManager.DownloadBeginCallBack), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.ResourceManager.DownloadBeginCallBack), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Wraps a Lua function as ResourceManager.DownLoadFailCallBack. An explicit nil as second
	/// argument still raises the count to 2, so it goes to CheckLuaTable rather than being skipped.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Engine_ResourceManager_DownLoadFailCallBack(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.ResourceManager.DownLoadFailCallBack), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.ResourceManager.DownLoadFailCallBack), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Wraps a Lua function as ResourceManager.FinishTaskCallBack, the last of the six delegates
	/// registered in the ResourceManager child module.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Engine_ResourceManager_FinishTaskCallBack(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.ResourceManager.FinishTaskCallBack), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.ResourceManager.FinishTaskCallBack), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds Engine.GameTools.IsDependAtlas, the only constructor registered under the GameTools
	/// child module.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Engine_GameTools_IsDependAtlas(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.GameTools.IsDependAtlas), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Engine.GameTools.IsDependAtlas), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a plain System.Action, registered as System.Action; no suffix is added because the
	/// type has no type arguments.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Action&lt;object&gt;, flattened to System.Action_object; its single parameter
	/// is typed object, so C# callers may pass any value to it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action_object(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<object>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<object>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Action&lt;int, int&gt;: each type argument adds its name after an underscore,
	/// giving Action_int_int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action_int_int(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<int, int>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<int, int>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Action&lt;Engine.Resource&gt;; the dot in the argument's namespace becomes an
	/// underscore, giving Action_Engine_Resource.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action_Engine_Resource(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<Engine.Resource>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<Engine.Resource>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Action&lt;uint&gt;, which with Predicate_uint and Comparison_uint further down
	/// gives the uint set.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action_uint(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<uint>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<uint>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Func&lt;uint&gt;, the only Func in this set; a Func must return a value, so
	/// each time C# invokes it the wrapped Lua function is what produces the uint.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Func_uint(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Func<uint>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Func<uint>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Action&lt;UnityEngine.WWW&gt;, flattened to Action_UnityEngine_WWW under the
	/// System module.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action_UnityEngine_WWW(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.WWW>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.WWW>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Action&lt;string&gt;, the Action member of the string set alongside
	/// Predicate_string and Comparison_string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action_string(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<string>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<string>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Action&lt;UnityEngine.GameObject&gt;, registered as
	/// System.Action_UnityEngine_GameObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action_UnityEngine_GameObject(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.GameObject>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.GameObject>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Action&lt;MyButton&gt;; MyButton is in the global namespace, so only its type
	/// name is appended to Action.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action_MyButton(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<MyButton>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<MyButton>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Predicate&lt;ulong&gt;. Predicate&lt;T&gt; returns bool in .NET, so the
	/// wrapped Lua function decides each answer when C# invokes it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Predicate_ulong(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<ulong>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<ulong>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Action&lt;ulong&gt;, the middle member of the ulong set registered as
	/// System.Action_ulong.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action_ulong(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<ulong>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<ulong>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Comparison&lt;ulong&gt;. Comparison&lt;T&gt; returns an int that is negative,
	/// zero or positive; for example, a Lua comparer given 3 and 7 should return a negative number
	/// to put 3 first in a sort.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Comparison_ulong(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<ulong>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<ulong>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Predicate&lt;long&gt;; long and ulong are different type arguments, so this is
	/// a separate delegate type with its own constructor.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Predicate_long(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<long>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<long>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Action&lt;long&gt;, registered as System.Action_long between Predicate_long
	/// and Comparison_long.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action_long(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<long>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<long>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Comparison&lt;long&gt;. Returning 0 for two values marks them equal, and
	/// List&lt;T&gt;.Sort in .NET does not keep equal elements in their original order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Comparison_long(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<long>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<long>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Predicate&lt;EventDelegate&gt;, taking an EventDelegate instance; the Callback
	/// type declared inside EventDelegate has its own constructor under the EventDelegate module.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Predicate_EventDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<EventDelegate>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<EventDelegate>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Action&lt;EventDelegate&gt;, registered as System.Action_EventDelegate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action_EventDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<EventDelegate>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<EventDelegate>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Comparison&lt;EventDelegate&gt;; EventDelegate is a reference type, so either
	/// argument can be null when C# compares items of a list that holds nulls.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Comparison_EventDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<EventDelegate>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<EventDelegate>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Predicate&lt;uint&gt;; with Action_uint above and Comparison_uint next it
	/// completes the uint set.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Predicate_uint(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<uint>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<uint>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Comparison&lt;uint&gt;; for example, comparing 5 with 5 should give 0 and
	/// comparing 9 with 2 a positive number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Comparison_uint(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<uint>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<uint>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Predicate&lt;string&gt;; C# may pass null strings into it when a
	/// List&lt;string&gt; contains them.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Predicate_string(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<string>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<string>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Comparison&lt;string&gt;, completing the string set with Action_string and
	/// Predicate_string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Comparison_string(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<string>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<string>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Predicate&lt;byte&gt;, registered as System.Predicate_byte.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Predicate_byte(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<byte>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<byte>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Action&lt;byte&gt;, registered as System.Action_byte.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action_byte(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<byte>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<byte>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Comparison&lt;byte&gt;; for bytes 200 and 10 passed in that order, a comparer
	/// returning a positive number orders 10 before 200.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Comparison_byte(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<byte>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<byte>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Predicate&lt;KeyValuePair&lt;int, float&gt;&gt;; each call receives one pair,
	/// whose members Lua reads through the KeyValuePair&lt;int, float&gt; wrapper registered under
	/// System.Collections.Generic.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Predicate_System_Collections_Generic_KeyValuePair_int_float(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<System.Collections.Generic.KeyValuePair<int, float>>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<System.Collections.Generic.KeyValuePair<int, float>>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Action&lt;KeyValuePair&lt;int, float&gt;&gt;; the flattened name repeats the
	/// pair's full namespace, which is why it is so long.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action_System_Collections_Generic_KeyValuePair_int_float(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<System.Collections.Generic.KeyValuePair<int, float>>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<System.Collections.Generic.KeyValuePair<int, float>>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds System.Comparison&lt;KeyValuePair&lt;int, float&gt;&gt;; for example, to sort by
	/// value, comparing the pair (1, 0.5) with (2, 0.2) should return a positive number so the 0.2
	/// pair comes first.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Comparison_System_Collections_Generic_KeyValuePair_int_float(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<System.Collections.Generic.KeyValuePair<int, float>>), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<System.Collections.Generic.KeyValuePair<int, float>>), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds MyButton.ButtonHandler, found in Lua under the MyButton child module next to the
	/// ButtonType wrapper.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int MyButton_ButtonHandler(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(MyButton.ButtonHandler), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(MyButton.ButtonHandler), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIPopupList.LegacyEvent, the only delegate registered for UIPopupList.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIPopupList_LegacyEvent(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIPopupList.LegacyEvent), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIPopupList.LegacyEvent), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIPanel.OnGeometryUpdated; UIPanel's two delegate types each get their own
	/// constructor.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIPanel_OnGeometryUpdated(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIPanel.OnGeometryUpdated), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIPanel.OnGeometryUpdated), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIPanel.OnClippingMoved, reached as UIPanel.OnClippingMoved(fn) because its module
	/// sits at the root under the class name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIPanel_OnClippingMoved(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIPanel.OnClippingMoved), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIPanel.OnClippingMoved), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIWidget.OnDimensionsChanged; as with each constructor here, the second argument is
	/// optional and must be a table when given.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIWidget_OnDimensionsChanged(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIWidget.OnDimensionsChanged), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIWidget.OnDimensionsChanged), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIWidget.HitCheck from a Lua function and an optional table, pushing exactly one
	/// delegate back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIWidget_HitCheck(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIWidget.HitCheck), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIWidget.HitCheck), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIGrid.OnReposition; UITable declares a delegate with the same short name, but the
	/// two are distinct types with separate constructors.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIGrid_OnReposition(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIGrid.OnReposition), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIGrid.OnReposition), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIProgressBar.OnDragFinished; it is a different type from UIScrollView.OnDragFinished
	/// even though the short names match.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIProgressBar_OnDragFinished(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIProgressBar.OnDragFinished), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIProgressBar.OnDragFinished), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds DataTable.InitDelegate. With no using directives in this file, the unqualified
	/// DataTable resolves to the type in the global namespace whose wrapper Bind registers at the
	/// root.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int DataTable_InitDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(DataTable.InitDelegate), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(DataTable.InitDelegate), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UITable.OnReposition, the UITable counterpart to UIGrid.OnReposition.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UITable_OnReposition(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UITable.OnReposition), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UITable.OnReposition), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIScrollView.OnDragFinished, one of two constructors in the UIScrollView child
	/// module.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIScrollView_OnDragFinished(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIScrollView.OnDragFinished), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIScrollView.OnDragFinished), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIScrollView.OnDragStarted, paired with OnDragFinished in the same module.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIScrollView_OnDragStarted(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIScrollView.OnDragStarted), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIScrollView.OnDragStarted), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds EventDelegate.Callback. This differs from System.Action_EventDelegate above, which
	/// wraps a delegate taking an EventDelegate rather than the Callback type declared inside it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int EventDelegate_Callback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(EventDelegate.Callback), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(EventDelegate.Callback), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds DefaultUI.EffectAndMovieDelegate for the DefaultUI class registered at the root.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int DefaultUI_EffectAndMovieDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(DefaultUI.EffectAndMovieDelegate), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(DefaultUI.EffectAndMovieDelegate), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// First of four PrepareAssetsLoaderMgr constructors; wraps a Lua function as
	/// BundleVersionLoadComplete.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PrepareAssetsLoaderMgr_BundleVersionLoadComplete(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(PrepareAssetsLoaderMgr.BundleVersionLoadComplete), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(PrepareAssetsLoaderMgr.BundleVersionLoadComplete), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Wraps a Lua function as PrepareAssetsLoaderMgr.BundleVersionLoadProgress, the progress
	/// counterpart of BundleVersionLoadComplete.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PrepareAssetsLoaderMgr_BundleVersionLoadProgress(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(PrepareAssetsLoaderMgr.BundleVersionLoadProgress), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(PrepareAssetsLoaderMgr.BundleVersionLoadProgress), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Wraps a Lua function as PrepareAssetsLoaderMgr.AssetsComplete.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PrepareAssetsLoaderMgr_AssetsComplete(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(PrepareAssetsLoaderMgr.AssetsComplete), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(PrepareAssetsLoaderMgr.AssetsComplete), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Wraps a Lua function as PrepareAssetsLoaderMgr.AssetsProgress, the last of the four loader
	/// delegates.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PrepareAssetsLoaderMgr_AssetsProgress(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(PrepareAssetsLoaderMgr.AssetsProgress), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(PrepareAssetsLoaderMgr.AssetsProgress), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds HttpLoginRequestV2.HttpResultDelegate; the class's timeout delegate is a separate
	/// type built by the next constructor.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int HttpLoginRequestV2_HttpResultDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(HttpLoginRequestV2.HttpResultDelegate), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(HttpLoginRequestV2.HttpResultDelegate), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds HttpLoginRequestV2.HttpTimeOutDelegate, registered beside HttpResultDelegate in the
	/// HttpLoginRequestV2 child module.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int HttpLoginRequestV2_HttpTimeOutDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(HttpLoginRequestV2.HttpTimeOutDelegate), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(HttpLoginRequestV2.HttpTimeOutDelegate), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds GameObjectEventListener.ClickCallback, first of the listener's four callback
	/// constructors.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GameObjectEventListener_ClickCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(GameObjectEventListener.ClickCallback), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(GameObjectEventListener.ClickCallback), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds GameObjectEventListener.DoubleClickCallback; a function wrapped here cannot stand in
	/// for a ClickCallback, since the delegate types differ.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GameObjectEventListener_DoubleClickCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(GameObjectEventListener.DoubleClickCallback), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(GameObjectEventListener.DoubleClickCallback), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds GameObjectEventListener.PressCallback.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GameObjectEventListener_PressCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(GameObjectEventListener.PressCallback), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(GameObjectEventListener.PressCallback), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds GameObjectEventListener.DragCallback, the last of the listener's four constructors.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GameObjectEventListener_DragCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(GameObjectEventListener.DragCallback), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(GameObjectEventListener.DragCallback), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UICamera.OnScreenResize, registered in the UICamera child module.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UICamera_OnScreenResize(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UICamera.OnScreenResize), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UICamera.OnScreenResize), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UICamera.OnCustomInput, the second UICamera constructor.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UICamera_OnCustomInput(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UICamera.OnCustomInput), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UICamera.OnCustomInput), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIInput.OnValidate; registered beside OnCommit in the UIInput child module.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIInput_OnValidate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIInput.OnValidate), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIInput.OnValidate), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIInput.OnCommit from a Lua function and an optional self table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIInput_OnCommit(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIInput.OnCommit), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIInput.OnCommit), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIEventListener.VoidDelegate, first of UIEventListener's six delegate constructors.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIEventListener_VoidDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIEventListener.VoidDelegate), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIEventListener.VoidDelegate), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIEventListener.BoolDelegate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIEventListener_BoolDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIEventListener.BoolDelegate), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIEventListener.BoolDelegate), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIEventListener.FloatDelegate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIEventListener_FloatDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIEventListener.FloatDelegate), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIEventListener.FloatDelegate), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIEventListener.VectorDelegate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIEventListener_VectorDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIEventListener.VectorDelegate), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIEventListener.VectorDelegate), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIEventListener.ObjectDelegate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIEventListener_ObjectDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIEventListener.ObjectDelegate), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIEventListener.ObjectDelegate), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds UIEventListener.KeyCodeDelegate, the last of the six UIEventListener constructors.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UIEventListener_KeyCodeDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIEventListener.KeyCodeDelegate), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UIEventListener.KeyCodeDelegate), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds MyDragItem.OnDragCheckDelegate, first of MyDragItem's four drag-stage constructors.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int MyDragItem_OnDragCheckDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragCheckDelegate), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragCheckDelegate), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds MyDragItem.OnDragStartDelegate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int MyDragItem_OnDragStartDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragStartDelegate), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragStartDelegate), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds MyDragItem.OnDragMoveDelegate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int MyDragItem_OnDragMoveDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragMoveDelegate), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragMoveDelegate), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds MyDragItem.OnDragEndDelegate, the last of the four MyDragItem constructors.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int MyDragItem_OnDragEndDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragEndDelegate), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(MyDragItem.OnDragEndDelegate), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds HttpRequestLoader.HTTP_COMPLETE_CALL, first of three HttpRequestLoader constructors.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int HttpRequestLoader_HTTP_COMPLETE_CALL(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(HttpRequestLoader.HTTP_COMPLETE_CALL), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(HttpRequestLoader.HTTP_COMPLETE_CALL), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds HttpRequestLoader.HTTP_PER_COMPELETE_CALL; the Lua name is registered with exactly
	/// the delegate type's spelling.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int HttpRequestLoader_HTTP_PER_COMPELETE_CALL(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(HttpRequestLoader.HTTP_PER_COMPELETE_CALL), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(HttpRequestLoader.HTTP_PER_COMPELETE_CALL), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds HttpRequestLoader.HTTP_ERROR_CALL, the last constructor registered by Bind.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int HttpRequestLoader_HTTP_ERROR_CALL(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(HttpRequestLoader.HTTP_ERROR_CALL), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(HttpRequestLoader.HTTP_ERROR_CALL), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Preload opener for UnityEngine.MeshRenderer, run through the entry Bind records rather than
	/// during Bind itself. It recovers the managed LuaState for the raw pointer, reopens
	/// UnityEngine as a pre-module, registers the wrapper, and closes the module with the type's
	/// metatable reference. The fourteen openers below repeat this body for their own types.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_MeshRenderer(System.IntPtr L)
	{
		try
		{
			// The callback receives only the native pointer, so the LuaState holding the
			// registration methods is looked up from it.
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			// The module name matches the prefix of the preload key "UnityEngine.MeshRenderer", so
			// the wrapper is filed under UnityEngine like the types Bind registered eagerly.
			state.BeginPreModule("UnityEngine");
			UnityEngine_MeshRendererWrap.Register(state);
			// Fetched only after the wrapper's Register call, then handed to EndPreModule to close
			// the module.
			int meta = state.GetMetaReference(typeof(UnityEngine.MeshRenderer));
			state.EndPreModule(meta);
			// One result is reported to the loader: whatever EndPreModule leaves on top of the Lua
			// stack.
			return 1;
		}
		catch (System.Exception e)
		{
			// A failure during this late registration is reported through toluaL_exception when a
			// script loads the name, not at startup.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Opener for UnityEngine.ParticleEmitter; same sequence as the MeshRenderer opener, with its
	/// own wrapper and typeof.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_ParticleEmitter(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_ParticleEmitterWrap.Register(state);
			int meta = state.GetMetaReference(typeof(UnityEngine.ParticleEmitter));
			state.EndPreModule(meta);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Opener for UnityEngine.ParticleRenderer. The wrapper registered and the type passed to
	/// GetMetaReference name the same class; if they differed, the module would be closed with
	/// another type's metatable reference.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_ParticleRenderer(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_ParticleRendererWrap.Register(state);
			int meta = state.GetMetaReference(typeof(UnityEngine.ParticleRenderer));
			state.EndPreModule(meta);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Opener for UnityEngine.ParticleAnimator, recorded by Bind under that full dotted name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_ParticleAnimator(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_ParticleAnimatorWrap.Register(state);
			int meta = state.GetMetaReference(typeof(UnityEngine.ParticleAnimator));
			state.EndPreModule(meta);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Opener for UnityEngine.BoxCollider; registers UnityEngine_BoxColliderWrap into the
	/// UnityEngine pre-module.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_BoxCollider(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_BoxColliderWrap.Register(state);
			int meta = state.GetMetaReference(typeof(UnityEngine.BoxCollider));
			state.EndPreModule(meta);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Opener for UnityEngine.MeshCollider.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_MeshCollider(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_MeshColliderWrap.Register(state);
			int meta = state.GetMetaReference(typeof(UnityEngine.MeshCollider));
			state.EndPreModule(meta);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Opener for UnityEngine.SphereCollider.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_SphereCollider(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_SphereColliderWrap.Register(state);
			int meta = state.GetMetaReference(typeof(UnityEngine.SphereCollider));
			state.EndPreModule(meta);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Opener for UnityEngine.CharacterController; like the other openers, it returns one result on
	/// success and defers to toluaL_exception on failure.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_CharacterController(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_CharacterControllerWrap.Register(state);
			int meta = state.GetMetaReference(typeof(UnityEngine.CharacterController));
			state.EndPreModule(meta);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Opener for UnityEngine.CapsuleCollider.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_CapsuleCollider(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_CapsuleColliderWrap.Register(state);
			int meta = state.GetMetaReference(typeof(UnityEngine.CapsuleCollider));
			state.EndPreModule(meta);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Opener for UnityEngine.Animation; AnimationClip and AnimationState each have their own
	/// opener, so loading one does not register the others.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_Animation(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_AnimationWrap.Register(state);
			int meta = state.GetMetaReference(typeof(UnityEngine.Animation));
			state.EndPreModule(meta);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Opener for UnityEngine.AnimationClip.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_AnimationClip(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_AnimationClipWrap.Register(state);
			int meta = state.GetMetaReference(typeof(UnityEngine.AnimationClip));
			state.EndPreModule(meta);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Opener for UnityEngine.AnimationState.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_AnimationState(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_AnimationStateWrap.Register(state);
			int meta = state.GetMetaReference(typeof(UnityEngine.AnimationState));
			state.EndPreModule(meta);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Opener for UnityEngine.BlendWeights, a type that Bind records only through its preload
	/// entry.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_BlendWeights(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_BlendWeightsWrap.Register(state);
			int meta = state.GetMetaReference(typeof(UnityEngine.BlendWeights));
			state.EndPreModule(meta);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Opener for UnityEngine.RenderTexture.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_RenderTexture(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_RenderTextureWrap.Register(state);
			int meta = state.GetMetaReference(typeof(UnityEngine.RenderTexture));
			state.EndPreModule(meta);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Opener for UnityEngine.Rigidbody, the last of the fifteen entries recorded between
	/// BeginPreLoad and EndPreLoad.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaOpen_UnityEngine_Rigidbody(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_RigidbodyWrap.Register(state);
			int meta = state.GetMetaReference(typeof(UnityEngine.Rigidbody));
			state.EndPreModule(meta);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
