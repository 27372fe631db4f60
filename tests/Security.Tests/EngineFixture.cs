using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    // Each test starts on a fresh engine with its saved data in a folder of its own.
    public abstract class EngineTest : IDisposable
    {
        protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "security-tests-" + Guid.NewGuid().ToString("N"));

        // Classes whose statics the game sets once per process: each test starts them anew.
        static readonly Type[] processStatics = { typeof(CrashlyticsInit), typeof(CarInfo_DAO), typeof(FirebaseRemoteConfig), typeof(Firebase.RemoteConfig.FirebaseRemoteConfig), typeof(ManagerResourcesRemoteConfig), typeof(ManagerSocial), typeof(UIMainMenuEvents), typeof(UIMainMenu), typeof(Customization.PresetDatabase), typeof(Customization.CarInventory), typeof(ManagerDebug), typeof(DayNightManager) };

        protected EngineTest()
        {
            Application.persistentDataPath = dataPath;
            NextStart();
        }

        // A new start of the game: a fresh engine and fresh process statics, the saved data kept.
        protected static void NextStart()
        {
            Engine.Reset();
            foreach (Type type in processStatics)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!field.IsLiteral) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            // The test scenes hold no monetization pop-up: no placement rolls one unless a test gives it its table.
            WELDALOR.GameManager.Instance.Popups.places.Clear();
        }

        // Runs frames until done, giving work on other threads (such as a dependency check) real time.
        protected static void RunUntil(Func<bool> done)
        {
            for (int i = 0; i < 500 && !done(); i++)
            {
                Engine.Step();
                System.Threading.Thread.Sleep(1);
            }
        }

        public virtual void Dispose()
        {
            Engine.Reset();
            if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
        }
    }
}
