/// <summary>
/// Four internal delegates share the sender-plus-arguments shape, each taking its own
/// event-argument type.
/// </summary>
internal delegate void ObjectZoneEventHandler(object sender, ObjectZoneEventArgs e);
internal delegate void ObjectCaEventHandler(object sender, ObjectCaEventArgs e);
internal delegate void ObjectBwEventHandler(object sender, ObjectBwEventArgs e);
internal delegate void ObjectBxEventHandler(object sender, ObjectBxEventArgs e);
