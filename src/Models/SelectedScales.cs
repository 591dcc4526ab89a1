/*
 * Holds a scale name with a selected flag, visible only inside this assembly.
 */
namespace PFXiConfig.Models
{
    internal class SelectedScales
    {
        public string ScaleName { get; set; }

        public bool Selected { get; set; }
    }
}
