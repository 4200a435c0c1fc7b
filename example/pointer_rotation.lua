-- A meter whose needle turns to a reading, limited to its scale, at 90 degrees a second.
local meter = CreateAgent("Meter")
local needle = meter:AddChild("Needle")

local pointer = meter:AddComponent("AgentComponent_VLabPointerRotation")
pointer:Bind(meter.ownerID)
pointer:Init("Needle", 0, 90, 2, 90)

pointer:PointerRotate(60)
Step(0.5)
print(string.format("after 0.5 s: needle at %.1f degrees", needle.transform.localEulerAngles.z))
Step(0.5)
print(string.format("after 1.0 s: needle at %.1f degrees", needle.transform.localEulerAngles.z))

pointer:PointerRotate(120)   -- past the end of the scale: stops at 90
Step(1)
print(string.format("reading 120 on a 0-90 scale: needle at %.1f degrees", needle.transform.localEulerAngles.z))
