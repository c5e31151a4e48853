namespace Assets.Source.Modules.Car {
    /// <summary>
    /// The cars of the game; EventManager names a car by CAR.
    /// </summary>
    public class CarData {
        public enum CAR {
        }
    }
}
