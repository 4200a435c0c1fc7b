/*
 * Drives a bubble phenomenon for a chemistry container. When bound, it fetches the phenomenon
 * agent for the object and, if the object has a container component, registers a filter that
 * routes gas notifications to OnGasChange. Each notification adds its transferred volume to a
 * running sum, and nothing happens until that sum reaches 1 for a linked container. On the first
 * accepted event per link it creates a type 7 phenomenon, and then updates it with the position of
 * the linked container's bubble point, expressed in this container's liquid-mesh space, at most
 * once per 0.01 s. DestroyQiPaoParticle ends the emitter of the latest link.
 */
using ASETool;
using System;
using System.Collections.Generic;
using UnityEngine;
using VLabGeneralAbility;
using Autofac;
using ASEVLabChemistryContainer;
using NDVLab.LabFramework;

namespace IxroTix
{
    [RegisterAttribute(Singleton = false)]
    class CChemicalPhenomenonAction
        : CommonAbilityBase, IChemicalPhenomenonAction, ISRBindEntity
    {
        /// <summary>
        /// Agent that every phenomenon call goes through; InitOnce fetches it lazily from GO.
        /// </summary>
        private ChemicalPhenomenonAgent _agent;
        private IVLabChemistryContainerComponent _container = null;
        /// <summary>
        /// Built once in Init with OnGasChange as its handler.
        /// </summary>
        private DataEventsFilter _GasFilter = null;
        /// <summary>
        /// 现象list
        /// </summary>
        private Dictionary<string, int> phenomenonIDs = new Dictionary<string, int>();

        /// <summary>
        /// 现象内容list
        /// </summary>
        private Dictionary<string, string> bubbleContent = new Dictionary<string, string>(5);

        /// <summary>
        /// linkBubbleGuid
        /// </summary>
        private string linkGuid = "";

        /// <summary>
        /// Scene manager used to find the linked container by guid; resolved in Init.
        /// </summary>
        private IVLabSceneMgr _vlgoMgr;
        /// <summary>
        /// 现在的坐标
        /// </summary>
        private Vector3 currentPos;
        /// <summary>
        /// World position of the linked container's bubble point, cached alongside currentPos.
        /// </summary>
        private Vector3 LinkObjPos;
        /// <summary>
        /// 目标物体
        /// </summary>
        GameObject _containerObj;
        /// <summary>
        /// Serves as the cache flag for QiPaoEmitPos: while it is non-null the cached currentPos is
        /// returned, and setting it to null forces a fresh lookup on the next read.
        /// </summary>
        GameObject linkBubbleObj;
        /// <summary>
        /// Sum of ChangeVolume values since the last accepted event; reset to 0 once it reaches 1.
        /// </summary>
        double totalVolume = 0;
        /// <summary>
        /// Real time of the last update sent, used for throttling.
        /// </summary>
        float timeRecord = 0;        
        /// <summary>
        /// Link container id whose phenomenon DestroyQiPaoParticle targets.
        /// </summary>
        string _linkID = "";

        /// <summary>
        /// InitOnce runs for any bound object, but the gas filter is registered only when the
        /// object has a container component; the base result is returned unchanged.
        /// </summary>
        public override bool Bind(ulong entityID)
        {
            bool status = base.Bind(entityID);
            if (status && GO != null)
            {
                InitOnce();
                _container = GO.GetComponent<IVLabChemistryContainerComponent>();
                if(_container != null)
                {
                    Init();
                }               
            }
            return status;
        }

        /// <summary>
        /// 每个容器(烧杯,试管)必须要有的属性
        /// </summary>        
        public string LiquidMeshPath
        {
            get
            {
                if (_container != null)
                {
                    return _container.GetContainerProperty("LiquidMeshPath");
                }
                else
                {
                    return String.Empty;
                }
            }
        }
        /// <summary>
        /// 气泡喷射的位置
        /// </summary>
        public Vector3 QiPaoEmitPos { get {
                // The cached value belongs to a single link, and OnGasChange clears linkBubbleObj
                // whenever the link changes.
                if(linkBubbleObj != null)
                {
                    return currentPos;
                }
                else
                {
                    // Finds the linked object by linkGuid, then the child named by its
                    // QiPaoEmitPosPath. It converts that child's world position into the local
                    // space of this object's liquid mesh, so the bubbles are placed relative to
                    // the mesh.
                    GameObject linkGo = _vlgoMgr.GetObjectByGuid(linkGuid);
                    IVLabChemistryContainerComponent _targetContainer = linkGo.GetComponent<IVLabChemistryContainerComponent>();
                    string linkBubblePath = _targetContainer.GetContainerProperty("QiPaoEmitPosPath");
                    linkBubbleObj = linkGo.transform.Find(linkBubblePath).gameObject;
                    LinkObjPos = linkBubbleObj.transform.position;
                    _containerObj = GO.transform.Find(LiquidMeshPath).gameObject;
                    currentPos = _containerObj.transform.InverseTransformPoint(LinkObjPos);                    
                    return currentPos;
                }               
            }
        }
        /// <summary>
        /// 气泡喷射的位置物体的path
        /// </summary>
        public string QiPaoEmitPosPath
        {
            get
            {
                if (_container != null)
                {
                    return _container.GetContainerProperty("QiPaoEmitPosPath");
                }
                else
                {
                    return String.Empty;
                }
            }
        }
        
        private void Init()
        {
            _vlgoMgr = DependencyInjection.Container.Resolve<IVLabSceneMgr>();
            // The filter is registered once, and only when the container declares a
            // LiquidMeshPath, because the phenomenon is created on that mesh.
            if (_GasFilter == null && !string.IsNullOrEmpty(LiquidMeshPath))
            {
                _GasFilter = new DataEventsFilter(OnGasChange, ArtifactProperty.Gas, ArtifactProperty.TransIn, new List<string>
                {
                    ArtifactProperty.ChangeVolume,
                    ArtifactProperty.LinkContainerID
                });

                _container.RegisterArtifactNotifyFilter(_GasFilter);
            }
        }
        
        private void OnGasChange(object sender, DataEventArgs arg)
        {
            object value = null;
            object volume = null;
            // Events without a LinkContainerID, or with an empty one, are ignored.
            if (arg.Datas.TryGetValue(ArtifactProperty.LinkContainerID, out value))
            {
                string linkContainerID = (string)value;
                if (string.IsNullOrEmpty(linkContainerID))
                {
                    return;
                }                
                // Volumes add up across events. For example, three events of 0.4 give sums of 0.4,
                // 0.8 and then 1.2; only the third passes the check below, after which the sum
                // restarts at 0. ChangeVolume must arrive boxed as a double, or the unboxing cast
                // throws.
                if (arg.Datas.TryGetValue(ArtifactProperty.ChangeVolume, out volume))
                {                    
                    totalVolume += (double)volume;                    
                }
                if (1 > totalVolume)
                {
                    return;
                }
                totalVolume = 0;
                int phenomenonID;
                // The first accepted event for a link creates the phenomenon on the liquid mesh
                // and records that link as the latest. It also clears the position cache and, when
                // the mesh has a LiquidVolume, passes it to the agent as a "LiquidVolume" event.
                if (!phenomenonIDs.TryGetValue(linkContainerID, out phenomenonID))
                {                                        
                    phenomenonID = Create(LiquidMeshPath, 7, bubbleContent);
                    phenomenonIDs[linkContainerID] = phenomenonID;
                    _linkID = linkContainerID;
                    linkBubbleObj = null;
                    LiquidVolumeFX.LiquidVolume liquidVolume= GO.transform.Find(LiquidMeshPath).GetComponent<LiquidVolumeFX.LiquidVolume>();
                    if(liquidVolume!=null) _agent.EmitEvent("LiquidVolume", liquidVolume);
                }
                // An id of 0 is treated as no phenomenon. Because it is stored, later events for
                // the same link also skip updates.
                if (phenomenonID != 0)
                {                    
                    Dictionary<string, string> linkProperties = _container.GetLinkContainerPropertys(linkContainerID);
                    
                    // Without a non-empty LinkBubbleGuid there is no emitter position, so the
                    // cache is dropped and no update is sent.
                    if (!linkProperties.ContainsKey("LinkBubbleGuid"))
                    {
                        linkBubbleObj = null;
                        return;
                    }
                    linkGuid = linkProperties["LinkBubbleGuid"];
                    if(linkGuid.Equals(""))
                    {
                        linkBubbleObj = null;
                        return;
                    }
                    // When events move to another link that already has a phenomenon, the first
                    // such event only switches _linkID and drops the cache; updates resume with
                    // the next event.
                    if (!_linkID.Equals(linkContainerID))
                    {                    
                        _linkID = linkContainerID;
                        linkBubbleObj = null;
                        return;
                    }
                    float realTime = Time.realtimeSinceStartup;
                    // Events that arrive within 0.01 s of the last update send nothing, but they
                    // have already reset totalVolume.
                    if (realTime - timeRecord > 0.01f)
                    {
                        timeRecord = Time.realtimeSinceStartup;
                        UpdateBubbleContent(linkContainerID);
                        Update(phenomenonID, bubbleContent);
                    }                                        
                }
            }                                    
        }
        
        private void UpdateBubbleContent(string linkContainerID)
        {
            // Reading QiPaoEmitPos may rebuild the cached position; the floats are written with
            // the current culture's number format.
            Vector3 emitPos = QiPaoEmitPos;            
            
            bubbleContent["positionX"] = emitPos.x.ToString();
            bubbleContent["positionY"] = emitPos.y.ToString();
            bubbleContent["positionZ"] = emitPos.z.ToString();
            bubbleContent["QiPao3D_EmitParams"] = "1";
            bubbleContent["Normal"] = "Normal";
        }
        /// <summary>
        /// Adds a "Destroy" key, sends the whole content to the latest link's phenomenon, then
        /// clears bubbleContent so later updates start empty. Returns false when _linkID has no
        /// phenomenon. The id stays in phenomenonIDs, so new events for that link update it instead
        /// of creating another.
        /// </summary>
        public bool DestroyQiPaoParticle()//销毁气泡的发射器
        { 
            int phenomenonID;
            if(phenomenonIDs.TryGetValue(_linkID,out phenomenonID))
            {
                linkBubbleObj = null;                
                bubbleContent["Destroy"] = "Destroy";
                Update(phenomenonID, bubbleContent);
                bubbleContent.Clear();
                return true;
            }
            return false;
        }

        public void InitOnce()
        {
            // The agent is fetched only while the stored one tests false, so the lookup happens on
            // first use.
            if (!_agent)
            {
                _agent = ChemicalPhenomenonAgent.GetAgent(GO);
            }
        }
        /// <summary>
        /// Each of these forwarders calls InitOnce first, so they can be used before Bind has run
        /// Init.
        /// </summary>
        public int Create(string path, int phenomenonType, Dictionary<string, string> phenomenonData)
        {
            InitOnce();
            return _agent.CreatePhenomenon(path, phenomenonType, phenomenonData);
        }        
        public bool Destory(int id)
        {
            InitOnce();
            return _agent.DestoryPhenomenon(id);
        }       
        public bool Update(int id, Dictionary<string, string> phenomenonData)
        {
            InitOnce();
            return _agent.UpdatePhenomenon(id, phenomenonData);
        }
        public int GetCount(int phenomenonType)
        {
            InitOnce();
            return _agent.CountPhenomenon(phenomenonType);
        }
        public bool IsExist(int id)
        {
            InitOnce();
            return _agent.HasPhenomenon(id);
        }
    }
}
