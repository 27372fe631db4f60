/*
 * A NavScreen subclass whose top-bar configuration step does nothing.
 */
using System;

public class ExampleScreen : NavScreen
{
    private Action<NavScreen, NavTopBar[]> configure_callback;

    public override void ConfigureTopBars() { }
}
