using System.Linq;
using UnityEngine;
using Xunit;

public class Part001Tests : SceneTest
{
	[Fact]
	public void Job03_TorchGuyLightsGoingDownAndIsDefused()
	{
		GameObject guy = Go("torchguy");
		Clips(guy, 1, "up", "down");
		var binanim = Add<binary_animation>(guy);
		var torch = Add<act3_torchguy_trigger>(guy);
		torch.fireSound = new AudioClip("fire");
		torch.igniteSound = new AudioClip("ignite");
		torch.fireObject = Add<ParticleEmitter>(Go("fire"));
		Host.Frame();
		binanim.up();
		Host.Frames(2);
		Assert.True(torch.isUp);
		Assert.True(guy.animation.IsPlaying("up"));
		binanim.down();
		Host.Frames(3);
		Assert.True(torch.isLit && torch.fireObject.emit && !torch.isUp);
		AudioSource aud = guy.audio;
		Assert.Equal(new[] { "fire", "ignite" }, aud.played.Select(c => c.name));
		Assert.True(aud.isPlaying && guy.animation.IsPlaying("down"));
		torch.defuse();
		Assert.False(torch.isLit || torch.fireObject.emit || aud.isPlaying);
	}

	[Fact]
	public void Job07_DistanceIsShownInWordsAndReplacedOnChange()
	{
		LetterController lc = Letters();
		var counter = Add<DistanceCounterController>(Go("distance"));
		counter.topLetterControllerGO = lc.gameObject;
		Host.Frames(2);
		Assert.Equal("one", Text(lc));
		counter.SetDistance(2045.9f, 3);
		Host.Frame();
		Assert.Equal("two thousand forty five", Text(lc));
		Assert.Contains(Host.Scene, go => go.name == "o(Clone)" && go.transform.parent == null && go.rigidbody.velocity.x == 3);
	}

	[Theory]
	[InlineData(0, "zero")]
	[InlineData(7, "seven")]
	[InlineData(13, "thirteen")]
	[InlineData(40, "forty")]
	[InlineData(99, "ninety nine")]
	[InlineData(100, "one hundred")]
	[InlineData(123, "one hundred twenty three")]
	[InlineData(2005, "two thousand five")]
	[InlineData(1000000, "one million")]
	[InlineData(int.MaxValue, "two billion one hundred forty seven million four hundred eighty three thousand six hundred forty seven")]
	public void NumberConverterWritesEachRule(int number, string words)
	{
		Assert.Equal(words, new NumberConverter().changeNumericToWords(number));
	}
}
