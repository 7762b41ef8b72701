/*
 * The running application: its active document, selection and window, unit conversion, new shape
 * ranges, and the switches that hold back screen updates and events during a batch of changes.
 */
namespace VGCore
{
    public interface Application
    {
        Document ActiveDocument { get; }
        ShapeRange ActiveSelectionRange { get; }
        Window ActiveWindow { get; }
        bool Optimization { get; set; }
        bool EventsEnabled { get; set; }
        /// <summary>
        /// Converts Value from one unit to another; ConvertUnits(1, cdrInch, cdrMillimeter) gives 25.4.
        /// </summary>
        double ConvertUnits(double Value, cdrUnit FromUnit, cdrUnit ToUnit);
        ShapeRange CreateShapeRange();
        void Refresh();
    }
}
