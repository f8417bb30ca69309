using Game.Script.Manager;

namespace gameScript.manager
{
    #region 数据类型枚举定义

    /// <summary>
    /// 玩家目前的状态
    /// </summary>
    public enum PlayerState
    {
        /// <summary>
        /// Values follow the order of the player's progression, from not yet created to dead.
        /// Insert new states with care, since the ints shift.
        /// </summary>
        NotCreated,     //未创建
        InAir,          //正在飞机上
        InGround,       //已经在地面上了，还没有和敌人产生交互
        HasDead         //玩家已经死了
    }

    #endregion
}
