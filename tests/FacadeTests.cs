/*
 * Checks AppFacade registration, the three Notice forms, Clear and Destroy, with one static list
 * recording command runs, mediator notifications and removals in order. Fill registers a command,
 * a mediator and a proxy on whatever instance getInstance returns.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Xunit;

public class FacadeTests
{
	static readonly List<string> got = new List<string>();

	class Cmd : SimpleCommand
	{
		public override void Execute(INotification n) => got.Add("c" + n.Name + n.Body + n.Type);
	}

	class Med : Mediator
	{
		public Med() : base("t6m", null) { }
		public override IList<string> ListNotificationInterests() => new List<string> { "t6.a" };
		public override void HandleNotification(INotification n) => got.Add("m" + n.Name + n.Body + n.Type);
		public override void OnRemove() => got.Add("m-");
	}

	class Prx : Proxy
	{
		public Prx() : base("t6p", 3) { }
		public override void OnRemove() => got.Add("p-");
	}

	static AppFacade Fill()
	{
		AppFacade f = AppFacade.getInstance();
		f.Register("t6.a", typeof(Cmd));
		f.RegisterMediator(new Med());
		f.RegisterProxy(new Prx());
		return f;
	}

	[Fact]
	public void FacadeNoticesClearAndDestroyLeaveOnlyLoadGame()
	{
		got.Clear();
		TestScene.Start();
		AppFacade f = Fill();
		Assert.Same(f, Facade.Instance);
		f.Notice("t6.a");
		f.Notice("t6.a", 1);
		f.Notice("t6.a", 2, "t");
		Assert.Equal(3, f.RetrieveProxy("t6p").Data);
		f.Clear();
		f.Notice("t6.a");
		// Each notice runs the command before the mediator, and a missing body or type adds
		// nothing to the entry; Clear removes the proxy before the mediator and also drops
		// LoadGame.
		Assert.Equal("ct6.a mt6.a ct6.a1 mt6.a1 ct6.a2t mt6.a2t p- m-", string.Join(" ", got));
		Assert.False(f.HasCommand(Const.LoadGame) || f.HasMediator("t6m") || f.HasProxy("t6p"));
		got.Clear();
		Fill();
		AppFacade.Destroy();
		AppFacade g = AppFacade.getInstance();
		Assert.NotSame(f, g);
		Assert.Equal("p- m-", string.Join(" ", got));
		// A new instance after Destroy has LoadGame again but none of the test's registrations.
		Assert.True(g.HasCommand(Const.LoadGame));
		Assert.False(g.HasCommand("t6.a") || g.HasMediator("t6m") || g.HasProxy("t6p"));
	}
}
