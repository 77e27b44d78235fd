using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Threading;
using com.avalon.constant;
using com.avalon.entity;
using com.game.utils;
using Server;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One run of the game as the example hosts it: the server stand-in in-process on free ports, answering
    /// from the shipped reply file, and the host building scene 0 from the checkout.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected static readonly string Root = FindRoot();
        protected readonly GameServer Server;
        readonly string streaming = Path.Combine(Path.GetTempPath(), "avalon-tests", Guid.NewGuid().ToString("N"));

        protected GameTest()
        {
            Server = new GameServer(JsonNode.Parse(File.ReadAllText(Path.Combine(Root, "stubs/server/replies.json"))).AsObject(), Path.Combine(Root, "Assets/StaticHost"));
            Server.Start();
            Directory.CreateDirectory(streaming);
            File.Copy(Path.Combine(Root, "Assets/StreamingAssets/avalon.sql"), Path.Combine(streaming, "avalon.sql"));
            File.WriteAllText(Path.Combine(streaming, "settings.json"), "{ \"httpHost\": \"" + Server.HttpHost + "\", \"ver\": \"1.0.0\" }");
            Clear();
            // The gift list is a process-wide singleton filled at start; each run starts without one.
            typeof(GiftListCtrl).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // So is the sound queue, registered at start.
            typeof(com.avalon.gameRoomScene.SoundManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Application.dataPath = Path.Combine(Root, "Assets");
            // LoginMediator reads the guest code relative to the working directory, as the example runs from the checkout.
            Directory.SetCurrentDirectory(Root);
        }

        /// <summary>Builds scene 0 as the example does; persistentDataPath is a fresh folder.</summary>
        protected void StartGame()
        {
            Example.Game.Start(Root, streaming, Path.Combine(streaming, "persistent"));
        }

        /// <summary>Reaches the lobby as a user does: guest login from the login scene.</summary>
        protected void ToLobby()
        {
            StartGame();
            RunUntil(() => Example.Game.Find("guestButton") != null, "login scene");
            Assert.Equal("", Do("tap guestButton"));
            RunUntil(() => Example.Game.Find("lobby_room_list(Clone)") != null, "lobby");
        }

        /// <summary>Runs frames until the condition holds; fails after ten seconds.</summary>
        protected void RunUntil(Func<bool> condition, string what)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.Elapsed.TotalSeconds > 10) throw new TimeoutException(what + "\n" + Example.Game.Screen());
                Host.RunFrame();
                Thread.Sleep(2);
            }
        }

        /// <summary>Runs the steps with the log (standard error) going to the writer they get; returns what was logged.</summary>
        protected static string Logged(Action<StringWriter> steps)
        {
            TextWriter stderr = Console.Error;
            StringWriter log = new StringWriter();
            Console.SetError(log);
            try
            {
                steps(log);
            }
            finally
            {
                Console.SetError(stderr);
            }
            return log.ToString();
        }

        protected void Frames(int count)
        {
            for (int i = 0; i < count; i++) Host.RunFrame();
        }

        // As the example: a frame runs before each line.
        protected static string Do(string line)
        {
            Host.RunFrame();
            return Example.Game.Do(line);
        }

        protected static string Screen()
        {
            return Example.Game.Screen();
        }

        // The game's static state lives for the process; each test starts from none.
        void Clear()
        {
            Loom.getInstance().Update();
            Loom.getInstance().pause = false;
            Host.Reset();
            PureMVC.Patterns.Facade.RemoveCore(App.APP_ID);
            App.removeAccount(App.APP_ID);
            App.removeRoom(App.APP_ID);
            Config.LOADED = false;
        }

        public void Dispose()
        {
            GiftsFetched();
            Server.Dispose();
            Thread.Sleep(100);
            Clear();
            Directory.Delete(streaming, true);
        }

        // The gift list asked for at start (156) has each gift's bundle fetched and recorded in the database on a
        // thread of the client's that brings the process down if the database's folder has gone: the server and the
        // folder stay until the bundles are recorded (ten seconds at most).
        void GiftsFetched()
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (Server.Received.Any(line => line.Contains("\"pid\":156")) && clock.Elapsed.TotalSeconds < 10
                && !(GiftListCtrl.GetInstance().GetGiftList().Count > 0 && GiftListCtrl.GetInstance().GetGiftList().TrueForAll(g => g.StatusIsValid())))
            {
                Host.RunFrame();
                Thread.Sleep(2);
            }
        }

        // The checkout, recorded when the tests were built.
        static string FindRoot()
        {
            foreach (AssemblyMetadataAttribute meta in typeof(GameTest).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>())
                if (meta.Key == "Root") return meta.Value;
            return null;
        }
    }
}
