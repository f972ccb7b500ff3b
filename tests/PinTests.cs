using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class PinTests
    {
        static Pin FirstPin()
        {
            return MainCameraGame.instance.currentPins.GetComponent<PinManager>().pins[0].GetComponent<Pin>();
        }

        [Fact]
        public void A_pin_stands_only_while_tilted_less_than_fifteen_degrees_on_x_and_z()
        {
            Game("Alex");
            Pin pin = FirstPin();
            var tilts = new (float x, float y, float z, bool fallen)[]
            {
                (0, 0, 0, false), (0, 120, 0, false), (14, 0, 0, false), (350, 0, 0, false), (0, 0, 14, false),
                (0, 0, 346, false), (10, 0, 350, false), (16, 0, 0, true), (340, 0, 0, true), (0, 0, 16, true),
                (0, 0, 344, true), (10, 0, 20, true), (90, 0, 0, true), (180, 0, 0, true),
            };
            foreach (var t in tilts)
            {
                pin.transform.rotation = Quaternion.Euler(t.x, t.y, t.z);
                Assert.Equal(t, (t.x, t.y, t.z, pin.hasFall()));
            }
        }

        [Fact]
        public void A_pin_that_touched_the_gutter_counts_as_fallen_even_upright()
        {
            Game("Alex");
            Pin pin = FirstPin();
            pin.transform.rotation = Quaternion.Euler(0, 0, 0);
            var gutter = new GameObject("Gutter") { tag = "Gutter" };
            pin.gameObject.SendMessage("OnCollisionEnter", new Collision(gutter));
            Assert.True(pin.hasFall());
        }
    }
}
