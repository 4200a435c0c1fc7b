/*
 * Sets up and manages a wire connector: a JieXianZhu component on a node under a root, plus a
 * ConnectPoint child carrying a DaoXianConnectPoint that the JieXianZhu is initialised with. The
 * ID used by GetID and by ChangeModel is the connect point's instance ID. ChangeModel moves that
 * same connect point onto a node of another object, copies the nut settings from the previous
 * JieXianZhu and destroys it, so the ID stays the same across the move. Most other members forward
 * to the JieXianZhu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using VLabGeneralAbility;


namespace IxroTix
{
    class CLeap
    {
        JieXianZhu _obj;
        DaoXianConnectPoint _daoXianConnect;

        /// <summary>
        /// 创建连接器
        /// </summary>
        /// <param name="rootObject"></param>
        /// <param name="node">节点名</param>
        /// <param name="xuanniu">旋钮</param>
        /// <param name="coiling">缠绕器</param>
        /// <param name="type">0:单个,1:左边,2:右边</param>
        public CLeap(GameObject rootObject, string node, string xuanniu, string coiling, int type, bool effectEnable)
        {
            if (rootObject != null)
            {
                // xuanniu and coiling must start with the node name plus one separator character,
                // which Substring strips. With node "Base" and xuanniu "Base/Knob", the knob path
                // becomes "Knob", and a string shorter than the prefix makes Substring throw. The
                // trimmed name sets the prefix length, while the lookup below uses node as given.
                string nodeName = node.Trim();
                string xuanniuPath = xuanniu.Substring(nodeName.Length + 1);
                string coilingMold = coiling.Substring(nodeName.Length + 1);

                GameObject go = VLabGeneralAbility.FindUtility.FindChildGameObject(rootObject.transform, node);
                _obj = go.AddComponent<JieXianZhu>();
                _obj.effectEnable = effectEnable;

                GameObject newOb = new GameObject("ConnectPoint");
                _daoXianConnect = newOb.AddComponent<DaoXianConnectPoint>();
                _daoXianConnect.effectEnable = effectEnable;

                // The connect point is parented under the connector with zero rotation and
                // position and unit scale, so it sits exactly at the connector's origin before
                // Init receives it.
                newOb.transform.parent = _obj.gameObject.transform;

                newOb.transform.localEulerAngles = Vector3.zero;
                newOb.transform.localPosition = Vector3.zero;
                newOb.transform.localScale = Vector3.one;

                _obj.Init(_daoXianConnect, xuanniuPath, coilingMold, type);
            }
            else
                Debug.LogError("rootObject is Empty!");
        }

        /// <summary>
        /// 移除连接器
        /// </summary>
        /// <returns></returns>
        public bool RemoveSelf()
        {
            if (_obj != null)
            {
                return _obj.Remove();
            }
            return false;
        }

        public GameObject getJieXianZhu()
        {
            if (_obj != null)
                return _obj.gameObject;
            return null;
        }

        public GameObject GetConnectPoint()
        {
            return _daoXianConnect.gameObject;
        }

        public bool IsConnectEnable
        {
            get
            {
                return _obj.IsConnectEnable;
            }
            set
            {
                _obj.IsConnectEnable = value;
            }
        }

        public bool IsShowWireColling
        {
            get
            {
                return _obj.IsShowWireColling;
            }
            set
            {
                _obj.IsShowWireColling = value;
            }
        }

        /// <summary>
        /// 设置连接器显示状态
        /// </summary>
        /// <param name="input"></param>
        public void SetLeapShowState(int input)
        {
            _obj.SetLeapShowState(input);
        }

        /// <summary>
        /// 用于获取已经连接了的导线头ID列表
        /// </summary>
        /// <returns></returns>
        public List<int> GetConnectedDaoXianTou()
        {
            return _obj.GetConnectedDaoXianTou();
        }

        /// <summary>
        /// 获取连接点ID
        /// </summary>
        /// <returns></returns>
        public int GetID()
        {
            // Returns 0 when there is no connect point, which happens only when the constructor
            // got a null rootObject.
            if (_daoXianConnect != null)
                return _daoXianConnect.GetInstanceID();
            else
                return 0;
        }

        public bool IsDestroy()
        {
            return _obj.SelfDestroy();
        }

        /// <summary>
        /// Returns true only when the old connector script is destroyed successfully. The path
        /// prefix is stripped from xuanniu and coiling as in the constructor.
        /// </summary>
        public bool ChangeModel(GameObject go, string path, string xuanniu, string coiling, int type)
        {
            bool result = false;

            string nodeName = path.Trim();
            string xuanniuPath = xuanniu.Substring(nodeName.Length + 1);
            string coilingMold = coiling.Substring(nodeName.Length + 1);

            // The connect point is fetched from LabObjectManager.jieXianZhuManager by this
            // object's current ID; if that lookup gives null, nothing changes and false is
            // returned.
            DaoXianConnectPoint leap = (VLabGeneralAbility.DaoXianConnectPoint)(LabObjectManager.jieXianZhuManager.Get(GetID()));
            if (leap != null)
            {
                GameObject leapObj = leap.transform.gameObject;
                if (leapObj != null)
                {
                    GameObject parentOb = VLabGeneralAbility.FindUtility.FindChildGameObject(go.transform, nodeName);


                    _obj = parentOb.AddComponent<JieXianZhu>();
                    _daoXianConnect = leap;
                    _obj.Init(leap, xuanniuPath, coilingMold, type);


                    // The old parent must be read before the reparenting below. Afterwards
                    // leapObj's parent is the new node, and the old JieXianZhu could no longer be
                    // reached this way.
                    GameObject oldparentOb = leapObj.transform.parent.gameObject;

                    VLabGeneralAbility.JieXianZhu oldparent = oldparentOb.GetComponent<VLabGeneralAbility.JieXianZhu>();
                    leapObj.transform.parent = parentOb.transform;

                    leapObj.transform.localEulerAngles = Vector3.zero;
                    leapObj.transform.localPosition = Vector3.zero;
                    leapObj.transform.localScale = Vector3.one;

                    // The nut start and end positions, the offset and the risen state are copied
                    // from the old connector so the new one continues in the same state before the
                    // old one is destroyed.
                    _obj.NutStartPos = oldparent.NutStartPos;
                    _obj.NutEndPos = oldparent.NutEndPos;
                    _obj.offset = oldparent.offset;
                    _obj.DoNutRise(oldparent.isRisen);
                    if (!oldparent.SelfDestroy())
                    {
                        Debug.LogError("delete origin JieXianZhu Script Failed");
                    }
                    else
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 移除连接器
        /// </summary>
        /// <returns></returns>
        public bool Remove()
        {
            return false;
        }

        /// <summary>
        /// 设置连接点不可被连接
        /// </summary>
        /// <returns></returns>
        public bool SetLeapCanNotLink()
        {
            if (_obj != null)
            {
                _obj.SetLeapCanNotLink();
                return true;
            }
            return false;
        }
    }
}
