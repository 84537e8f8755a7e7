namespace JalbeRex.UI
{
    /// <summary>
    /// The fields are static but not const, so code can reassign them at runtime. The struct
    /// carries no instance data.
    /// </summary>
    public struct SceneName
    {
        /// <summary>
        /// 对应的是 Scripts/Library/SceneManager.cs
        /// </summary>
        public static string Battle = "BattleScene";

        /// <summary>
        /// 对应的是 Assets/Scripts/Library/SceneUIManager.cs
        /// </summary>
        public static string UI = "UI";
    }

    public class GlobeScene
    {
        /// <summary>
        /// Null until some code assigns it.
        /// </summary>
        public static string LoadName;
    }
}
