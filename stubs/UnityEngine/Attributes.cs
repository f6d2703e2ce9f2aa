// Stand-in for the Unity engine (UnityEngine): attributes, enums and AndroidJavaObject (answers GetSystemLang
// with this machine's language).
using System;
using System.Globalization;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    [Flags]
    public enum HideFlags
    {
        HideInHierarchy = 1, DontSave = 4, NotEditable = 8,
        HideAndDontSave = HideInHierarchy | DontSave | NotEditable
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public enum KeyCode
    {
        Escape = 27,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow
    }

    public class AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        /// <summary>
        /// Unlike Unity's, which invokes the named method on a Java object, nothing runs here: only
        /// GetSystemLang asking for a string is answered, from this machine's locale, and any other
        /// call logs a warning and returns default.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "GetSystemLang" && typeof(T) == typeof(string)) return (T)(object)SystemLanguage();
            Debug.LogWarning($"AndroidJavaObject {className}.{methodName} is not available here");
            return default;
        }

        static string SystemLanguage()
        {
            string lang = Environment.GetEnvironmentVariable("LC_ALL");
            if (string.IsNullOrEmpty(lang)) lang = Environment.GetEnvironmentVariable("LC_MESSAGES");
            if (string.IsNullOrEmpty(lang)) lang = Environment.GetEnvironmentVariable("LANG");
            if (string.IsNullOrEmpty(lang) || lang == "C" || lang == "POSIX") lang = CultureInfo.CurrentUICulture.Name;
            lang = lang.ToLowerInvariant();
            return lang.StartsWith("ko") ? "Korean" : lang.StartsWith("ja") ? "Japanese" : "English";
        }
    }
}
