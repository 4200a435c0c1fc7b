using SRVLAdapter.VLab;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using SRVLLogicAction;
using Autofac;
using UnityEngine.UI;
using ASETool;
using IxroTix;

namespace IxroTix
{



}
