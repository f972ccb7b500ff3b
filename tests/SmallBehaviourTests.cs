using System;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class SmallBehaviourTests
    {
        [Fact]
        public void The_home_pins_turn_ten_degrees_a_second()
        {
            Home();
            Transform pins = GameObject.Find("HomePins").transform;
            float before = pins.rotation.eulerAngles.y;
            Do("wait 1");
            Assert.Equal(10f, (pins.rotation.eulerAngles.y - before + 360) % 360, 1);
        }

        [Fact]
        public void The_play_area_collider_takes_the_lanes_size_only_outside_play()
        {
            Home();
            BoxCollider collider = GameObject.Find("PlayArea").GetComponent<BoxCollider>();
            Assert.Equal(Vector3.one, collider.size);
            Application.isPlaying = false;
            Do("wait 0.1");
            Assert.Equal(new Vector3(4, 1, 18), collider.size);
        }

        [Fact]
        public void The_camera_manager_makes_only_the_chosen_camera_active_and_on_top()
        {
            Game("Alex");
            var all = (CameraManager.enumCamera[])Enum.GetValues(typeof(CameraManager.enumCamera));
            Assert.Equal(7, all.Length);
            foreach (CameraManager.enumCamera chosen in all)
            {
                CameraManager.setCamera(chosen);
                foreach (CameraManager.enumCamera c in all)
                {
                    Camera camera = CameraManager.getCamera(c);
                    Assert.Equal(c.ToString(), camera.name);
                    Assert.Equal((c, c == chosen, c == chosen ? 1f : -10f), (c, camera.gameObject.activeSelf, camera.depth));
                }
            }
        }

        [Fact]
        public void The_game_manager_keeps_its_first_instance()
        {
            Home();
            GameManager first = GameObject.Find("GameManager").GetComponent<GameManager>();
            Assert.Same(first, GameManager.instance);
            new GameObject("SecondGameManager").AddComponent<GameManager>();
            Do("wait 0.1");
            Assert.Same(first, GameManager.instance);
        }
    }
}
