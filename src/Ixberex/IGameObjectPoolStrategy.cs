using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// 游戏物体对象池池子策略接口
    /// </summary>
    public interface IGameObjectPoolStrategy
    {
        /// <summary>
        /// 处理容器
        /// </summary>
        /// <param name="container"></param>
        void ProcessContainer(GameObject container);

        /// <summary>
        /// 分配对象
        /// </summary>
        /// <param name="result"></param>
        void OnAllocate(GameObject result);

        /// <summary>
        /// 回收对象
        /// </summary>
        /// <param name="result"></param>
        void OnRecycle(GameObject result);
    }
}
