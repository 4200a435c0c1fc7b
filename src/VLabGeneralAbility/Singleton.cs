/*
 * Creates one shared T the first time Instance is read, and returns that same object on every
 * later read.
 */
namespace VLabGeneralAbility
{
    /// <summary>
    /// 单例：首次访问时创建
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T _instance;

        public static T Instance
        {
            get { return _instance ?? (_instance = new T()); }
        }
    }
}
