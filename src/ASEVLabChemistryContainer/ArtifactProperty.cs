/*
 * String constants naming artifact properties and their values, shared by containers, filters and
 * scripts so that every side uses the same spelling.
 */
namespace ASEVLabChemistryContainer
{
    /// <summary>
    /// 物质属性名与取值。物质的种类记在 PhyType 下（Liquid、Solution、Smog、Gas、Solid），固体的形状记在 ShapeType 下
    /// </summary>
    public static class ArtifactProperty
    {
        /// <summary>
        /// Values stored under PhyType or ShapeType; DataEventsFilter compares PhyType against
        /// these as plain strings.
        /// </summary>
        public const string Liquid = "Liquid";
        public const string Solution = "Solution";
        public const string Smog = "Smog";
        public const string Gas = "Gas";
        public const string Solid = "Solid";
        public const string Powder = "Powder";

        /// <summary>
        /// Keys of an artifact's property dictionary.
        /// </summary>
        public const string PhyType = "PhyType";
        public const string ShapeType = "ShapeType";
        public const string Volume = "Volume";
        public const string Mass = "Mass";
        public const string OperateTypes = "OperateTypes";
        public const string MatterInfos = "MatterInfos";
        public const string ChangeVolume = "ChangeVolume";
        public const string LinkContainerID = "LinkContainerID";

        /// <summary>
        /// Entries of the OperateTypes list; Delete makes ChemistryContainer.SetArtifact drop the
        /// artifact after the filters have been notified.
        /// </summary>
        public const string Delete = "Delete";
        public const string Mixed = "Mixed";
        public const string TransOut = "TransOut";
        public const string TakeOut = "TakeOut";
        public const string TransIn = "TransIn";
    }
}
