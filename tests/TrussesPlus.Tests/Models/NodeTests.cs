/*
 * Checks two rules of a node's lateral restraint. Only plain nodes may drop it, while supports and
 * joints keep it. A change on a node of a structure is broadcast through the shared default
 * messenger, and CheckLaterals later collects it into the structure's Laterals list.
 */
using GalaSoft.MvvmLight.Messaging;
using TP_Models.Messages;
using TP_Models.Structural;
using Xunit;
using static TP_Common.Enums.AppTypes;

namespace TrussesPlus.Tests.Models
{
    public class NodeTests
    {
        [Fact]
        public void Only_plain_nodes_can_lose_their_lateral_restraint()
        {
            Node plain = new Node(1, 0, PointTypes.NODE) { IsLateral = true };
            plain.IsLateral = false;
            Assert.False(plain.IsLateral);

            // Clearing IsLateral on a CHORD_START support is expected to be ignored, so the node
            // must still read as restrained.
            Node support = new Node(0, 0, PointTypes.CHORD_START) { IsLateral = true };
            support.IsLateral = false;
            Assert.True(support.IsLateral);

            Node joint = new Node(2, 0, PointTypes.QUADWAY);
            joint.SetLateralState(false);
            Assert.True(joint.IsLateral);
            // A plain node that was cleared above can be restrained again through SetLateralState.
            plain.SetLateralState(true, true);
            Assert.True(plain.IsLateral);
        }

        [Fact]
        public void A_lateral_change_of_a_model_node_is_announced()
        {
            Structure s = StructureTests.SmallTruss();
            NodeLateralChangedMsg got = null;
            object recipient = new object();
            // The throwaway recipient object is the key that lets Unregister remove only this
            // handler from the static Messenger.Default; without it the lambda would keep catching
            // messages in later tests.
            Messenger.Default.Register<NodeLateralChangedMsg>(recipient, m => got = m);

            s.GetNode(2).IsLateral = true;
            Messenger.Default.Unregister<NodeLateralChangedMsg>(recipient, null);

            Assert.Equal(2, got.NodeId);
            Assert.True(got.IsLateral);
            s.CheckLaterals();
            // Laterals holds restrained node ids in order: node 2 was just restrained, and 1 and 3
            // already were, as the last assert shows.
            Assert.Equal(new[] { 1, 2, 3 }, s.Laterals);

            s.SetAllNodesLateral(false);
            s.CheckLaterals();
            Assert.Equal(new[] { 1, 3 }, s.Laterals); // supports stay restrained
        }
    }
}
