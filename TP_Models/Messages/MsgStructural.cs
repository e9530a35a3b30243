using GalaSoft.MvvmLight.Messaging;

namespace TP_Models.Messages
{
    /// <summary>
    /// Düğüm yanal tutmasının değiştiğini işaretler
    /// </summary>
    public class NodeLateralChangedMsg
    {
        /// <summary>
        /// Düğüm Id'si
        /// </summary>
        public int NodeId { get; set; }

        /// <summary>
        /// Değer
        /// </summary>
        public bool IsLateral { get; set; }

        /// <summary>
        /// Yapıcı Metot
        /// </summary>
        /// <param name="nodeId"></param>
        /// <param name="isLateral"></param>
        public NodeLateralChangedMsg(int nodeId, bool isLateral)
        {
            // Both values are stored as given. The node Id is not checked against any model here.
            NodeId = nodeId;
            IsLateral = isLateral;
        }
    }
}
