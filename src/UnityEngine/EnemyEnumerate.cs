namespace UnityEngine
{
    /// <summary>
    /// 敌人种类
    /// </summary>
    public enum EnemyType
    {
        /// <summary>
        /// NORMAL also appears in EnemyTarget below, with a different meaning, so always qualify it
        /// with the enum name.
        /// </summary>
        NORMAL,     //普通的
        GUARD       //守卫类型
    }

    /// <summary>
    /// 攻击方式(他们想攻击谁)
    /// </summary>
    public enum EnemyTarget
    {
        /// <summary>
        /// 只攻击玩家
        /// </summary>
        ONLY_PLAYER,
        /// <summary>
        /// 只攻击敌人
        /// </summary>
        NORMAL,
    }
}
