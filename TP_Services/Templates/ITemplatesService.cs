/*
 * Declares building a Structure from a template type, its panel count and its dimensions, and a
 * geometry check.
 */
using TP_Common.Enums;
using TP_Models.Structural;

namespace TP_Services.Templates
{
    public interface ITemplatesService
    {
        bool IsGeomOk();
        Structure Create(AppTypes.Templates template, int Panels, double Height, double Length, double PanelLength, double OuterPanelsLength, double D, bool Inverted, bool RestrainMidspan);
    }
}
