/*
 * Attaches a chemistry label to a scene object. The constructor loads a label prefab and
 * instantiates it under the object, or under the child found at rootPath. It then resets the
 * label's local transform and keeps the label's ChemistryLabel component, which callers read
 * through the property.
 */
using ASETool;
using System;
using UnityEngine;
using VLabGeneralAbility;
using Autofac;
using NDVLab.LabFramework;

namespace IxroTix
{
    public class CVLabChemistryLabel
    {
        ChemistryLabel chemistryLabel;
        public ChemistryLabel ChemistryLabel { get { return chemistryLabel; } }

        public CVLabChemistryLabel(GameObject gameObject, string rootPath)
        {
            try
            {
                GameObject parentObj = gameObject;
                if (!string.IsNullOrEmpty(rootPath))
                {
                    Transform rootTransform = gameObject.transform.Find(rootPath);
                    // If rootPath names no child, the label is parented to the object itself
                    // instead.
                    if (rootTransform != null)
                    {
                        parentObj = rootTransform.gameObject;
                    }
                }               
                GameObject LabelRes = ResourceHelper.Load<GameObject>("ElementResource/GenernalResource/Prefabs/ChemistryLabelNew");
                GameObject labelInstance = UnityEngine.Object.Instantiate(LabelRes);
                labelInstance.transform.parent = parentObj.transform;
                labelInstance.transform.localPosition = Vector3.zero;
                labelInstance.transform.localEulerAngles = Vector3.zero;
                labelInstance.transform.localScale = Vector3.one;

                // The prefab may lack the component; adding one when it is missing means
                // ChemistryLabel is set whenever no exception occurred.
                chemistryLabel = labelInstance.GetComponent<ChemistryLabel>();
                if (chemistryLabel == null)
                {
                    chemistryLabel = labelInstance.AddComponent<ChemistryLabel>();
                }
                
            }
            catch (Exception e)
            {
                // A failure is only logged, so the instance still exists and ChemistryLabel may
                // stay null; callers should check it.
                Debug.LogErrorFormat("CVLabChemistryLabel Constructor error = {0}", e.Message);
            }
        }
    } 
}
