/*
 * Creates leap entities from node, xuanniu and coiling paths plus a type, and returns an int
 * leapID. The other members take that id to switch the model, read connected DaoXianTou ids, and
 * toggle connecting, wire coiling display or show state.
 */
using ASETool;
using System.Collections.Generic;
using VLabGeneralAbility;

namespace IxroTix
{
    public interface ILeapAction : ISRBindEntity
    {
        int CreateLeap(string node, string xuanniu, string coiling, int type, bool playSound);

        bool ChangeModel(int leapID, string node, string xuanniu, string coiling, int type);

        List<int> GetConnectedDaoXianTou(int leapID);

        void SetConnectEnable(int leapID, bool enable);

        bool GetConnectEnable(int leapID);

        void SetShowWireColling(int leapID, bool show);

        bool GetShowWireColling(int leapID);

        bool SetLeapCanNotLink(int leapID);
        void SetLeapShowState(int leapID, int input);
    }
}
