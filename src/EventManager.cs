/*
 * Static hub of game events for respawn requests, car, stat, weapon and weapon-upgrade purchases,
 * and crossing the finish line. Each event has its own delegate type and a matching Action or Func
 * field whose lambda raises the event. Raisers can hold or pass a plain delegate while listeners
 * subscribe to the event.
 */
using Assets.Source.Base ;
using Assets.Source.Modules.Car ;
using Assets.Source.Modules.HUD ;
using UnityEngine ;

namespace Assets.Source.Core {
    public static class EventManager {
        /// <summary>
        /// The lambda reads the event when it is called, so handlers added after this field is
        /// initialized still run. At least one handler must be subscribed before the Action is
        /// invoked, because the lambda calls the event directly.
        /// </summary>
        public static System.Action onRespawnRequestAction = new System.Action(() => onRespawnClickedEvent()) ;
        public delegate void onRespawnRequest () ;
        public static event onRespawnRequest onRespawnClickedEvent ;


        public static System.Action<CarData.CAR , PurchaseCarUpgradeButton.CAR_STATS_TYPE> onPurchasedAction = new System.Action<CarData.CAR, PurchaseCarUpgradeButton.CAR_STATS_TYPE>((CarData.CAR _carType , PurchaseCarUpgradeButton.CAR_STATS_TYPE _statsType) => onPurchasedStatsEvent(_carType , _statsType)) ;
        public delegate void onPurchasedStats (CarData.CAR _carType , PurchaseCarUpgradeButton.CAR_STATS_TYPE carStatsType) ;
        public static event onPurchasedStats onPurchasedStatsEvent ;


        public static System.Action<CarData.CAR> onPurchasedCarAction = new System.Action<CarData.CAR>((CarData.CAR _carType) => onPurchasedCarEvent(_carType)) ;
        public delegate void onPurchasedCar (CarData.CAR _carType) ;
        public static event onPurchasedCar onPurchasedCarEvent ;


        public static System.Action<BaseWeapon.WEAPON> onPurchasedWeaponUpgradeAction = new System.Action<BaseWeapon.WEAPON>((BaseWeapon.WEAPON _weaponType) => onPurchasedWeaponUpgradeEvent(_weaponType)) ;
        public delegate void onPurchasedWeaponUpgrade (BaseWeapon.WEAPON _weaponType) ;
        public static event onPurchasedWeaponUpgrade onPurchasedWeaponUpgradeEvent ;


        public static System.Action<BaseWeapon.WEAPON> onPurchasedWeaponAction = new System.Action<BaseWeapon.WEAPON>((BaseWeapon.WEAPON _weapon) => onPurchasedWeaponEvent(_weapon)) ;
        public delegate void onPurchasedWeapon (BaseWeapon.WEAPON _weapon) ;
        public static event onPurchasedWeapon onPurchasedWeaponEvent ;


        /// <summary>
        /// With several subscribers the multicast call returns only the last handler's GameObject.
        /// </summary>
        public static System.Func<GameObject> onFinishLineCrossedFunc = new System.Func<GameObject>(() => onFinishCrossedEvent()) ;
        public delegate GameObject onFinish () ;
        public static event onFinish onFinishCrossedEvent ;
    }
}
