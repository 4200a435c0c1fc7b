/*
 * Holds one pair of CDaoXianTou nodes, a start node and an end node, built for GO from two prefab
 * paths, and routes each call to one or both of them. CreatePair must run first. Until it
 * succeeds, the range getters return 0 and their setters ignore writes, the callback setters log
 * and return, and ID-based calls find no node. ID-based calls pick a node through GetSelfNode,
 * while range and callback setters apply the same value to both nodes. A second CreatePair
 * replaces the stored pair.
 */
using ASETool;
using System;
using Autofac;
using SRInputInteractiveLib;
using LitJson;
using UnityEngine;

namespace IxroTix
{
    [RegisterAttribute(Singleton = false)]
    //刀闲铤的抓取Action节点（概念可抽象为任意方块）
    internal class CDaoXianTouAction : CommonAbilityBase, IDaoXianTouAction, ISRBindEntity
    {
        /// <summary>
        /// Both fields are set only together, inside CreatePair. Most methods need both of them,
        /// though a few touch only _StartTou or check each field on its own.
        /// </summary>
        private CDaoXianTou _StartTou;
        private CDaoXianTou _EndTou;
        private const int const_InvalidId = 0;

        //刀献Action节点的探测范围（设置）
        public float DetectAbsorbRange
        {
            // The getter reads only _StartTou; the setter writes the same value to both nodes, so
            // after a write through this property the two agree.
            get
            {
                if (_StartTou == null)
                {
                    Debug.Log("CDaoXianTouAction DetectAbsorbRange get fail");
                    return 0;
                }
                return _StartTou.DetectAbsorbRange;
            }
            set
            {
                // A write made before CreatePair is dropped with a log message rather than kept
                // for later, so ranges must be set after the pair exists.
                if (_StartTou == null || _EndTou == null)
                {
                    Debug.Log("CDaoXianTouAction DetectAbsorbRange set fail");
                    return;
                }
                _StartTou.DetectAbsorbRange = value;
                _EndTou.DetectAbsorbRange = value;

            }
        }
        //刀献Action节点吸附的探测范围(设置)
        public float DetectRange
        {
            get
            {
                if (_StartTou == null)
                {
                    Debug.Log("CDaoXianTouAction DetectRange get fail");
                    return 0;
                }
                return _StartTou.DetectRange;
            }
            set
            {
                if (_StartTou == null || _EndTou == null)
                {
                    Debug.Log("CDaoXianTouAction DetectRange set fail");
                    return;
                }
                _StartTou.DetectRange = value;
                _EndTou.DetectRange = value;
            }
        }

        //创建刀闲铤的抓取节点，传入两个预制体的路径节点，起始点预制体+终点预制体+，返回数组ID对
        public int[] CreatePair(string startPath, string endPath)
        {
            // Starts as {0, 0}, so a missing GO or a constructor exception returns zeros rather
            // than null.
            int[] id = new int[2];
            if (this.GO == null)
            {
                Debug.Log("CDaoXianTouAction CreatePair fail");
                return id;
            }
            try
            {
                // If either constructor throws, neither field is touched, so any earlier pair
                // stays active and the result stays {0, 0}.
                CDaoXianTou startTou = new CDaoXianTou(this.GO, startPath);
                CDaoXianTou endTou = new CDaoXianTou(this.GO, endPath);

                //存储吸附对的信息
                _StartTou = startTou;
                _EndTou = endTou;

                //上传对应的ID
                id[0] = startTou.GetID();
                // The IDs come from the nodes themselves. Once a new pair replaces an old one,
                // callers still holding the old IDs will no longer find a node.
                id[1] = endTou.GetID();
            }
            catch (Exception e)
            {
                Debug.Log("CDaoXianTouAction CreatePair fail:" + e.Message);
            }
            return id;
        }
        //设置吸附成功的回调函数
        public void SetAbsorbCallback(Action<int, int> callback)
        {
            if (callback == null || _StartTou == null || _EndTou == null)
            {
                Debug.Log("CDaoXianTouAction SetAbsorbCallback fail");
                return;
            }
            // Each node gets its own wrapper that passes its two IDs to the same callback, so one
            // handler hears events from both nodes. The un-absorb and absorb-failure setters below
            // follow the same pattern.
            _StartTou.SetAbsorbCallback((int touObj, int zhuObj) =>
            {
                callback?.Invoke(touObj, zhuObj);
            });
            _EndTou.SetAbsorbCallback((int touObj, int zhuObj) =>
            {
                callback?.Invoke(touObj, zhuObj);
            });
        }
        //设置脱附回调函数
        public void SetUnAbsorbCallback(Action<int, int> callback)
        {
            if (callback == null || _StartTou == null || _EndTou == null)
            {
                Debug.Log("CDaoXianTouAction SetUnAbsorbCallback fail");
                return;
            }
            _StartTou.SetUnAbsorbCallback((int touObj, int zhuObj) =>
            {
                callback?.Invoke(touObj, zhuObj);
            });
            _EndTou.SetUnAbsorbCallback((int touObj, int zhuObj) =>
            {
                callback?.Invoke(touObj, zhuObj);
            });
        }
        //设置吸附失败的回调
        public void SetAbsorbFailCallback(Action<int, int> callback)
        {
            if (callback == null || _StartTou == null || _EndTou == null)
            {
                Debug.Log("CDaoXianTouAction SetAbsorbFailCallback fail");
                return;
            }
            _StartTou.SetAbsorbFailCallback((int touObj, int zhuObj) =>
            {
                callback?.Invoke(touObj, zhuObj);
            });
            _EndTou.SetAbsorbFailCallback((int touObj, int zhuObj) =>
            {
                callback?.Invoke(touObj, zhuObj);
            });
        }

        //直接强制吸附,传入前后两个抓取节点,前者强制吸附后者
        public bool DirectAbsorb(int nodeId, int postId)
        {
            // nodeId picks which node of the pair acts, and postId goes to that node unchanged; an
            // unknown nodeId returns false without logging.
            CDaoXianTou touActionSelf = GetSelfNode(nodeId);
            if (touActionSelf == null)
            {
                return false;
            }
            return touActionSelf.DirectAbsorb(postId);
        }
        //尝试脱附节点
        public void TryUnAbsorb(int nodeId)
        {
            CDaoXianTou touActionSelf = GetSelfNode(nodeId);
            if (touActionSelf == null)
            {
                return;
            }
            touActionSelf.TryUnAbsorb();
        }
        //获取自己的节点
        public CDaoXianTou GetSelfNode(int nodeId)
        {
            // Checks the start node first, so if both nodes ever report the same ID the start node
            // wins; an ID that matches neither gives null.
            CDaoXianTou touActionSelf = null;
            if (_StartTou != null && _StartTou.GetID() == nodeId)
            {
                touActionSelf = _StartTou;
            }
            else if (_EndTou != null && _EndTou.GetID() == nodeId)
            {
                touActionSelf = _EndTou;
            }

            return touActionSelf;
        }
        //开始探测吸附
        public void StartDetect(int nodeId)
        {
            CDaoXianTou touActionSelf = GetSelfNode(nodeId);
            if (touActionSelf == null)
            {
                Debug.Log("node StartDetect id fail:" + nodeId);
                return;
            }
            touActionSelf.StartDetect();
        }
        //结束探测吸附
        public void StopDetect(int nodeId)
        {
            CDaoXianTou touActionSelf = GetSelfNode(nodeId);
            if (touActionSelf == null)
            {
                Debug.Log("node StopDetect id fail:" + nodeId);
                return;
            }
            touActionSelf.StopDetect();
        }

        //设置刀闲铤的闪烁光效
        public void SetEffectActive(int nodeId, bool active)
        {
            CDaoXianTou touActionSelf = GetSelfNode(nodeId);
            if (touActionSelf == null)
            {
                Debug.Log("node SetEffectActive id fail:" + nodeId);
                return;
            }
            // Only a change of state reaches the node, so setting true twice calls
            // LightAllJieXianZhu just once; EffectActive is updated before that call.
            if(touActionSelf.EffectActive!=active)
            {
                touActionSelf.EffectActive = active;
                touActionSelf.LightAllJieXianZhu(active);
            }

        }

        //将吸附的刀闲铤的所有节线柱高亮
        public void LightAllJieXianZhu(bool light)
        {
            // Only the start node is asked to light up, so calling this before CreatePair does
            // nothing.
            if(_StartTou == null)
            {
                return;
            }
            _StartTou.LightAllJieXianZhu(light);
        }
        
        //刷新位置
        public void RefreshPosition()
        {
            // Each node is checked on its own, so if one node is gone the other is still
            // refreshed.
            if (_StartTou != null)//初始节点可能是被管理者Destory瞬间，导致null
                _StartTou.RefreshPosition();
            if (_EndTou != null)
                _EndTou.RefreshPosition();
        }


        //设置起始点节点collider的大小
        public void SetStartColliderSize(Vector3 center, Vector3 size)
        {
            // These two setters pick a node by its role, not by ID, and do nothing before
            // CreatePair.
            if (_StartTou != null)
            {
                _StartTou.SetColliderSize(center, size);
            }
        }

        //设置终点节点collider的大小
        public void SetEndColliderSize(Vector3 center, Vector3 size)
        {
            if (_EndTou != null)
            {
                _EndTou.SetColliderSize(center, size);
            }
        }
    }

}
