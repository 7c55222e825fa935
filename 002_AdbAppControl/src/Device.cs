/*
 * Holds a device's brand, model, Android version and type; Name joins brand and model.
 */
namespace AdbAppControl
{
    public class Device
    {
        public string Name => $"{Brand} {Model}";
        public string Brand { get; set; }
        public string Model { get; set; }
        public double Android { get; set; }
        public Form1.AndroidType DeviceType { get; set; }
    }
}
