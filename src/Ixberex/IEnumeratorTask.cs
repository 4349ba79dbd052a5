/*
 * Pairs a coroutine-style task contract with a manager contract that accepts such tasks for
 * posting. A task returns an IEnumerator and takes an Action to call when it finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    public interface IEnumeratorTask
    {
        /// <summary>
        /// 启动IEnumerator类型的任务
        /// </summary>
        /// <param name="finishCallback">完成回调</param>
        IEnumerator StartIEnumeratorTask(Action finishCallback);
    }

    public interface IEnumeratorTaskMgr
    {
        void PostIEnumeratorTask(IEnumeratorTask task);
    }
}
