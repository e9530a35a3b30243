/*
 * Describes one application template: a name, an image path, flags for inverting, midspan
 * restraint, custom outer panel lengths and D, and a panel step. Both constructors set every
 * property. The parameterless one uses fixed defaults with Id -1.
 */
using System;
using System.Security.Permissions;

namespace TP_Models.Structural
{
    /// <summary>
    /// Model for defining application templates
    /// </summary>
    public class Template : ModelBase
    {
        public string Name { get; set; }

        public string ImageUrl { get; set; }

        /// <summary>
        /// Otherwise horizontal
        /// </summary>
        public bool AllowInvert { get; set; }

        /// <summary>
        /// Value of -1 allowed for mid-girder restrainst -> values in the table
        /// </summary>
        public bool AllowRestrainMidspan { get; set; }

        public bool AllowCustomOuterPanelsLength { get; set; }

        public bool HasD { get; set; }

        public int PanelsStep { get; set; }

        public Template()
        {
            this.Id = -1;
            this.Name = String.Empty;
            this.ImageUrl = String.Empty;
            this.AllowInvert = true;
            this.AllowRestrainMidspan = false;
            this.AllowCustomOuterPanelsLength = true;
            this.HasD = true;
            this.PanelsStep = 2;
        }

        /// <summary>
        /// The optional parameters put allowRestrainMidspan before allowInvert, the reverse of the
        /// property order, so a positional caller passes the midspan flag fourth. Every default
        /// matches the parameterless constructor.
        /// </summary>
        public Template(int id, string name, string imageUrl, bool allowRestrainMidspan = false, bool allowInvert = true,
                bool allowCustomOuterPanelsLength = true, bool hasD = true, int panelsStep = 2)
        {
            this.Id = id;
            this.Name = name;
            this.ImageUrl = imageUrl;
            this.AllowInvert = allowInvert;
            this.AllowRestrainMidspan = allowRestrainMidspan;
            this.AllowCustomOuterPanelsLength = allowCustomOuterPanelsLength;
            this.HasD = hasD;
            this.PanelsStep = panelsStep;
        }

    }
}
