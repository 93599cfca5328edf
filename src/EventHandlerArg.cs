public delegate void EventHandlerArg(object arg);
