using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Sound effects, the characters and the summoned things, with collisions and triggers sent by hand,
// as there is no physics engine.
public class FieldTests : Game
{
	static string[] Played()
	{
		string[] names = Host.Played.Select(c => c.name).ToArray();
		Host.Played.Clear();
		return names;
	}

	static GameObject Body(float mass, Vector3 velocity)
	{
		GameObject g = new GameObject("Body", typeof(Rigidbody));
		g.GetComponent<Rigidbody>().mass = mass;
		g.GetComponent<Rigidbody>().velocity = velocity;
		return g;
	}

	[Fact]
	public void SoundEffectsPlayAtTheirMoments()
	{
		Load("Select Menu");
		Played();
		Press(KeyCode.E);
		Assert.Equal(new[] { "Choices", "Cursor", "Choices", "Cursor" }, Played());
		Press(KeyCode.D);
		Assert.Equal(new[] { "Cursor" }, Played());

		Load("Pro");
		WaitForChoices();
		Assert.Equal(new[] { "Choices" }, Played());
		Press(KeyCode.Q, KeyCode.S);
		Assert.Equal(new[] { "Cancel", "Decide" }, Played());

		Audioer ses = Find<Audioer>("SEs");
		for (int i = 0; i < 3; i++)
		{
			ses.ShotSE(6);
			ses.OneShotSE(5);
			Host.Frame();
		}
		Assert.Equal(new[] { "Damage", "Hit", "Hit", "Hit" }, Played());
		Player(true).HP = 0;
		Host.Frame();
		Assert.Equal(new[] { "GameSet" }, Played());
	}

	[Fact]
	public void CharactersMoveTurnAndJumpFromTheGround()
	{
		Load("Pro");
		UnityChanControlScriptWithRgidBody first = Player(true), second = Player(false);
		Host.Frame(KeyCode.W);
		Assert.Equal("(0.0, 0.0, 19.8)", first.rigidbody.velocity.ToString());
		Assert.Equal(0f, second.rigidbody.velocity.z);
		Host.Frame(KeyCode.RightArrow);
		Assert.True(second.transform.forward.x < 0);
		Host.Frame(KeyCode.E);
		Assert.Equal(0f, first.rigidbody.velocity.y);

		GameObject floor = new GameObject("Floor");
		floor.transform.position = new Vector3(0, -1, -3);
		first.gameObject.SendMessage("OnCollisionStay", new Collision(floor, Vector3.zero));
		Host.Frame();
		Host.Frame(KeyCode.E);
		Assert.True(first.rigidbody.velocity.y > 15);
	}

	[Fact]
	public void CharactersTakeDamageFromObjectsPhenomenaAndNoAir()
	{
		Load("Pro");
		UnityChanControlScriptWithRgidBody second = Player(false);
		second.gameObject.SendMessage("OnCollisionEnter", new Collision(Body(2, new Vector3(6, 0, 0)), new Vector3(6, 0, 0)));
		Assert.Equal(50000, second.HP);
		second.gameObject.SendMessage("OnCollisionEnter", new Collision(Body(2, new Vector3(10, 0, 0)), new Vector3(10, 0, 0)));
		Assert.Equal(49980, second.HP);
		second.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Wall"), new Vector3(10, 0, 0)));
		Assert.Equal(49980, second.HP);

		Say("ひばしら");
		second.gameObject.SendMessage("OnTriggerStay", Find<Collider>("TowerFlame(Clone)"));
		Assert.Equal(49975, second.HP);
		Assert.Equal("火柱にぶつかって熱い！", Text("ExplainText"));
	}

	[Fact]
	public void ObjectsLiveByTheirHp()
	{
		Load("Pro");
		Say("ぼーる");
		GameObject sphere = GameObject.Find("Sphere(Clone)");
		SiritoriObjects thing = sphere.GetComponent<SiritoriObjects>();
		Assert.Equal(200, thing.HP);
		Assert.False(thing.rigidbody.useGravity);
		Wait(2.1f);
		Assert.True(thing.rigidbody.useGravity);

		sphere.SendMessage("OnCollisionEnter", new Collision(Body(3, new Vector3(5, 0, 0)), Vector3.zero));
		Assert.Equal(185, thing.HP);
		sphere.SendMessage("OnCollisionEnter", new Collision(Body(3, new Vector3(2, 0, 0)), Vector3.zero));
		Assert.Equal(185, thing.HP);
		GameObject floor = new GameObject("Floor");
		sphere.SendMessage("OnCollisionEnter", new Collision(floor, Vector3.zero));
		Assert.Equal(185, thing.HP);
		thing.isBomb = true;
		sphere.SendMessage("OnCollisionEnter", new Collision(floor, Vector3.zero));
		Host.Frame();
		Host.Frame();
		Assert.Null(GameObject.Find("Sphere(Clone)"));
		Assert.NotNull(GameObject.Find("Vanish(Clone)"));

		Say("たま", false);
		Object.Destroy(GameObject.Find("Vanish(Clone)"));
		thing = Find<SiritoriObjects>("Sphere(Clone)");
		thing.OnApplicationQuit();
		Object.Destroy(thing.gameObject);
		Host.Frame();
		Assert.Null(GameObject.Find("Vanish(Clone)"));
	}

	[Fact]
	public void VehiclesSteerForTheEnemyAndCrash()
	{
		Load("Pro");
		UnityChanControlScriptWithRgidBody second = Player(false);
		second.transform.position = new Vector3(20, 0, 5);
		Say("くるま");
		GameObject car = GameObject.Find("Car(Clone)");
		Assert.True(car.transform.forward.x > 0);
		Assert.True(car.GetComponent<Rigidbody>().velocity.x > 0);
		car.SendMessage("OnCollisionEnter", new Collision(new GameObject("Floor"), Vector3.zero));
		car.SendMessage("OnCollisionEnter", new Collision(second.gameObject, Vector3.zero));
		Assert.Equal("車にぶつかって車が消えた！", Text("ExplainText"));
		Host.Frame();
		Host.Frame();
		Assert.Null(GameObject.Find("Car(Clone)"));

		Say("くじら", false);
		Assert.Equal("(0.0, 3.0, 0.0)", Find<Rigidbody>("Whale(Clone)").velocity.ToString());
	}

	[Fact]
	public void ParentsGoWithTheirChildrenAndParticlesAfterTheirTime()
	{
		Load("Pro");
		Say("ぼーる");
		GameObject sphere = GameObject.Find("Sphere(Clone)"), child = new GameObject("Child");
		child.transform.parent = sphere.transform;
		sphere.GetComponent<SiritoriParent>().HavingChild = true;
		Host.Frame();
		Assert.NotNull(GameObject.Find("Sphere(Clone)"));
		Object.Destroy(child);
		Host.Frame();
		Host.Frame();
		Assert.Null(GameObject.Find("Sphere(Clone)"));

		Assert.NotNull(GameObject.Find("MagicCircle(Clone)"));
		Wait(5.1f);
		Assert.Null(GameObject.Find("MagicCircle(Clone)"));
	}
}
