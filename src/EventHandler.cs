using System;
public delegate void EventHandler();
