// Stand-in for UnityEngine.ParticleSystem: play / pause / stop state, the main, emission, shape and collision
// modules as values that can be read back, and the live particles (position in the system's local space,
// velocity, size, colour, remaining life). EngineLoop steps every active system each frame, on scaled time or,
// with main.useUnscaledTime, on unscaled time: it emits at emission.rateOverTime, moves and ages the particles.
// Collision is left to the code that reads and writes the particles. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemShapeType { Sphere, Box }
    public enum ParticleSystemCollisionType { Planes, World }

    public class ParticleSystem : Component
    {
        enum State { Stopped, Playing, Paused }

        readonly List<Particle> m_Particles = new List<Particle>();
        State m_State;
        float m_Time, m_ToEmit;

        public MainModule main { get; private set; } = new MainModule();
        public EmissionModule emission { get; private set; } = new EmissionModule();
        public ShapeModule shape { get; private set; } = new ShapeModule();
        public CollisionModule collision { get; private set; } = new CollisionModule();

        public bool isPlaying => m_State == State.Playing;
        public bool isPaused => m_State == State.Paused;
        public bool isStopped => m_State == State.Stopped;
        public int particleCount => m_Particles.Count;
        // Unity 的旧属性，即 main 模块的起始颜色与大小
        public Color startColor { get => main.startColor.color; set => main.startColor = value; }
        public float startSize { get => main.startSize.constant; set => main.startSize = value; }

        /// <summary>
        /// Only this system starts. Unity's Play also plays child systems by default.
        /// </summary>
        public void Play() => m_State = State.Playing;
        public void Pause() { if (m_State == State.Playing) m_State = State.Paused; }

        /// <summary>Stops and clears, as Unity's Stop with StopEmittingAndClear.</summary>
        public void Stop() { m_State = State.Stopped; m_Time = 0; m_ToEmit = 0; Clear(); }
        public void Clear() => m_Particles.Clear();

        /// <summary>Emits `count` particles at random points of the shape, moving outwards at main.startSpeed.</summary>
        public void Emit(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Vector3 p = shape.shapeType == ParticleSystemShapeType.Box
                    ? Vector3.Scale(shape.scale, new Vector3(Random.value - 0.5f, Random.value - 0.5f, Random.value - 0.5f))
                    : new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)).normalized * shape.radius * Random.value;
                Emit(new EmitParams { position = p, velocity = (p.sqrMagnitude > 0 ? p.normalized : Vector3.up) * main.startSpeed.constant }, 1);
            }
        }

        public void Emit(EmitParams emitParams, int count)
        {
            if (m_State == State.Stopped) m_State = State.Playing;
            for (int i = 0; i < count && m_Particles.Count < main.maxParticles; i++)
                m_Particles.Add(new Particle
                {
                    position = emitParams.position,
                    velocity = emitParams.velocity,
                    startSize = emitParams.m_Size ?? main.startSize.constant,
                    startColor = emitParams.m_Color ?? main.startColor.color,
                    remainingLifetime = emitParams.m_Lifetime ?? main.startLifetime.constant,
                });
        }

        public int GetParticles(Particle[] particles)
        {
            int n = Mathf.Min(particles.Length, m_Particles.Count);
            m_Particles.CopyTo(0, particles, 0, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            m_Particles.Clear();
            for (int i = 0; i < size; i++) m_Particles.Add(particles[i]);
        }

        internal override void Advance()
        {
            float dt = main.useUnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
            if (m_State != State.Playing) return;
            m_Time += dt;
            if (emission.enabled && (main.loop || m_Time <= main.duration))
            {
                m_ToEmit += emission.rateOverTime.constant * dt;
                int n = Mathf.FloorToInt(m_ToEmit);
                m_ToEmit -= n;
                Emit(n);
            }
            for (int i = m_Particles.Count - 1; i >= 0; i--)
            {
                Particle p = m_Particles[i];
                p.remainingLifetime -= dt;
                p.position += p.velocity * dt;
                if (p.remainingLifetime <= 0) m_Particles.RemoveAt(i);
                else m_Particles[i] = p;
            }
            if (!main.loop && m_Time > main.duration && m_Particles.Count == 0) m_State = State.Stopped;
        }

        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float startSize { get; set; }
            public Color startColor { get; set; }
            public float remainingLifetime { get; set; }
        }

        /// <summary>What is not set falls back to the main module's start values.</summary>
        public struct EmitParams
        {
            internal float? m_Size, m_Lifetime;
            internal Color? m_Color;
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float startSize { get => m_Size ?? 0; set => m_Size = value; }
            public float startLifetime { get => m_Lifetime ?? 0; set => m_Lifetime = value; }
            public Color startColor { get => m_Color ?? default; set => m_Color = value; }
        }

        public struct MinMaxCurve
        {
            /// <summary>
            /// Only a single constant is held. Unity's MinMaxCurve can also be two constants or
            /// curves, which this stub cannot express.
            /// </summary>
            public float constant { get; set; }
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            /// <summary>
            /// Only a single colour is held. Unity's MinMaxGradient can also be two colours or
            /// gradients.
            /// </summary>
            public Color color { get; set; }
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }

        public class MainModule
        {
            public float duration { get; set; } = 5;
            public bool loop { get; set; } = true;
            public bool playOnAwake { get; set; } = true;
            public MinMaxCurve startLifetime { get; set; } = 5;
            public MinMaxCurve startSpeed { get; set; } = 5;
            public MinMaxCurve startSize { get; set; } = 1;
            public MinMaxGradient startColor { get; set; } = Color.white;
            public int maxParticles { get; set; } = 1000;
            public bool useUnscaledTime { get; set; }
        }

        public class EmissionModule
        {
            public bool enabled { get; set; } = true;
            public MinMaxCurve rateOverTime { get; set; } = 10;
        }

        public class ShapeModule
        {
            /// <summary>
            /// This defaults to Sphere, and only Sphere and Box exist here. A new Unity system
            /// starts with a Cone shape.
            /// </summary>
            public ParticleSystemShapeType shapeType { get; set; }
            public float radius { get; set; } = 1;
            public Vector3 scale { get; set; } = Vector3.one;
        }

        public class CollisionModule
        {
            public bool enabled { get; set; }
            public ParticleSystemCollisionType type { get; set; }
            public MinMaxCurve dampen { get; set; }
            public MinMaxCurve bounce { get; set; } = 1;
        }
    }
}
