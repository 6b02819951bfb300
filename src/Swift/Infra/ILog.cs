/*
 * Global logging sink. INSTANCE stays null until some subclass implementing Write is assigned.
 */
namespace Swift.Infra
{
	using UnityEngine;
	
    public abstract class ILog
    {
        private static ILog instance;
        public static ILog INSTANCE { 
            get
            {
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        public abstract void Write(string strData);
    }
}
