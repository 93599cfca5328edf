public delegate void EventHandlerArgs(object[] objects);
