using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Customization {
    /// <summary>
    /// Plays a shader-driven transition between two car previews. Copies of the preview caches
    /// serve as dummies, and their materials are driven each frame.
    /// </summary>
    public class SkinSwap : MonoBehaviour {

        public Transform planeRefStart, planeRefEnd;

        [Range(0.001f, 10)]
        public float effectThickness;
        public Color thickColor;
        [Range(0, 1)]
        public float transparencyThickness;
        [Range(0.01f, 1)]
        public float transitionThickness;

        public Texture perlinNoise;

        public CanvasGroup megaSkinTag;

        PreviewState origPreview, nextPreview;

        /// <summary>
        /// These caches contain the gameObjects storing the CarDatabases for instantiating previews
        /// </summary>
        GameObject origDummy, nextDummy;
        public System.Action AnimationEnded;

        CarStatus origCarStatus, nextCarStatus;
        List<Material> origMaterials, nextMaterials;

        #region ANIMATION
        bool animActive;
        bool animEndNotified;
        float animFrequency;
        float animStart;
        #endregion

        /// <summary>
        /// Inicia la transición entre dos previews
        /// </summary>
        public void StartTransition(CarStatus origCStatus, PreviewState orig, CarStatus nextCStatus, PreviewState next, float seconds) {
            animActive = true;
            animEndNotified = false;

            animStart = Time.time;
            // A seconds value of 0 gives an infinite frequency, so perc clamps to 1 on the first
            // frame and the transition ends at once.
            animFrequency = 1 / seconds;

            SetPreviews(origCStatus, orig, nextCStatus, next);
        }

        /// <summary>
        /// Stops the animation where it is, with no end raised, and hides the dummies.
        /// </summary>
        public void CancelTransition() {
            animActive = false;
            animEndNotified = true;
            if (origDummy) origDummy.SetActive(false);
            if (nextDummy) nextDummy.SetActive(false);
        }

        private void Update() {
            if (animActive) {
                // Progress runs from 0 to 1 over the given seconds. For seconds = 2, a frame 0.5 s
                // after start gives perc = 0.25.
                float perc = Mathf.Clamp01((Time.time - animStart) * animFrequency);
                AnimState(perc);
                // Reaching exactly 1 depends on the clamp; after that, the next frame raises
                // AnimationEnded once.
                if (perc == 1)
                    animActive = false;
            } else if (!animEndNotified) {
                animEndNotified = true;
                AnimationEnded?.Invoke();
            }

            // Global shader values are pushed every frame, even when idle, so Inspector edits and
            // plane movements take effect live.
            if (planeRefStart) {
                Shader.SetGlobalVector("_PlaneRestart", new Vector4(planeRefStart.transform.position.x, planeRefStart.transform.position.y, planeRefStart.transform.position.z, 1));
                Shader.SetGlobalVector("_PlaneNormal", planeRefStart.transform.up);
            }

            if (planeRefEnd) {
                Shader.SetGlobalVector("_PlaneRestart1", new Vector4(planeRefEnd.transform.position.x, planeRefEnd.transform.position.y, planeRefEnd.transform.position.z, 1));
                Shader.SetGlobalVector("_PlaneNormal1", planeRefEnd.transform.up);
            }

            Shader.SetGlobalFloat("_EffectThickness", effectThickness);
            Shader.SetGlobalColor("_ThickColor", thickColor);

            Shader.SetGlobalFloat("_TransparencyThickness", transparencyThickness);
            Shader.SetGlobalFloat("_TransitionThickness", transitionThickness);

            Shader.SetGlobalTexture("_PerlinTex", perlinNoise);
        }

        /// <summary>
        /// Establece los previews que se mostrarán en la animación.
        /// </summary>
        void SetPreviews(CarStatus origCStatus, PreviewState orig, CarStatus nextCStatus, PreviewState next) {
            //Si los previews son diferentes a los anteriores, reciclaremos uno de los dos coches.
            if (origPreview != orig && nextPreview != next) {
                // A recycle happens only when both previews differ from the previous ones, and
                // even then a dummy is created only if none exists yet.
                RecyclePreview(origCStatus, orig, nextCStatus, next);
            }

            origPreview = orig;
            nextPreview = next;

            //Mostramos los coches
            ShowCars(origCStatus, nextCStatus);
        }

        void ShowCars(CarStatus origCStatus, CarStatus nextCStatus) {
            //Inicializamos los CarDatabase
            void check(CarID ID, CarStatus from, out CarStatus to) {
                to = FindObjectOfType<GarageDummiesReferences>().GetCarStatusByID(ID);
            }

            // A car status is resolved only once; later transitions keep reusing the first
            // resolved one.
            if (origCarStatus == default)
                check(origPreview.carID, origCStatus, out origCarStatus);

            if (nextCarStatus == default)
                check(nextPreview.carID, nextCStatus, out nextCarStatus);

            // The dummies must already exist, created in RecyclePreview, or this throws.
            origDummy.SetActive(true);
            nextDummy.SetActive(true);

            //Copiamos el transform de los coches de la cache a los objetos  de transición
            CloneTransform(origCStatus, origCarStatus);
            CloneTransform(nextCStatus, nextCarStatus);

            //Igualamos los ángulos de las ruedas de los dummys a los de la cache
            SetWheelsAngle(origCStatus.references.wheels, origCarStatus.references.wheels);
            SetWheelsAngle(nextCStatus.references.wheels, nextCarStatus.references.wheels);

            //Aplicamos materiales
            ApplySkinsToPreview();

            //Cargamos los materiales a aplicar en los next meshes
            PrepareMaterials();
            SetTransitionMaterials();
        }

        /// <summary>
        /// Clona el transform de los coches de las cachés
        /// </summary>
        void CloneTransform(CarStatus original, CarStatus copy) {
            copy.transform.SetPositionAndRotation(original.transform.position, original.transform.rotation);
            copy.transform.localScale = original.transform.localScale;

            // Copying the bounds keeps the transformed car culled like the cached one.
            copy.references.body[0].localBounds = original.references.body[0].localBounds;
        }

        /// <summary>
        /// Copies the wheel and child rotations of the original onto the copy.
        /// Both arrays must be the same length, with each wheel having a child at index 0.
        /// </summary>
        void SetWheelsAngle(GameObject[] original, GameObject[] copy) {
            for (int i = 0; i < original.Length; i++) {
                copy[i].transform.localRotation = original[i].transform.localRotation;
                copy[i].transform.GetChild(0).localRotation = original[i].transform.GetChild(0).localRotation;
            }
        }

        /// <summary>
        /// Recicla los previews si se mayor seguro que el preview a mostrar currenPreview es diferente a lo que tiene el CarDatabase
        /// </summary>
        void RecyclePreview(CarStatus origCStatus, PreviewState origNew, CarStatus nextCStatus, PreviewState nextNew) {
            if (origCarStatus == null)
                CreateSetPreview(out origDummy, origCStatus.gameObject, out origCarStatus, origNew);

            if (nextCarStatus == null)
                CreateSetPreview(out nextDummy, nextCStatus.gameObject, out nextCarStatus, nextNew);
        }

        /// <summary>
        /// Instancia una copia de la cache como dummy, la desactiva y obtiene su CarStatus.
        /// </summary>
        void CreateSetPreview(out GameObject refDummy, GameObject refCache, out CarStatus refCarStatus, PreviewState refNew) {
            // The new instance is the last child, so it is fetched by index; the PreviewCache
            // component marks it as a copy.
            Instantiate(refCache, transform, false).AddComponent<PreviewCache>();
            refDummy = transform.GetChild(transform.childCount - 1).gameObject;
            refDummy.SetActive(false);
            refCarStatus = refDummy.GetComponent<CarStatus>();

            // Moves the dummy far below the scene so it is out of view even when active.
            refDummy.transform.localPosition = new Vector3(0, -1000, 0);
        }

        /// <summary>
        /// Esta función aplicará los skins registrados previamente a los previews.
        /// </summary>
        void ApplySkinsToPreview() {
            ApplyMaterials(origCarStatus, origPreview.skinPresetID);
            ApplyMaterials(nextCarStatus, nextPreview.skinPresetID);
        }

        /// <summary>
        /// A preview wears the car's saved customization with the skin of its state (none for a null id).
        /// </summary>
        static void ApplyMaterials(CarStatus car, string skinPresetID) {
            CarCustomizationSet set = ManagerCustomization.Instance.GetSavedData(car);
            set[CustomizationModule.SKIN] = skinPresetID;
            ManagerCustomization.Instance.ApplyCustomizationToCar(car, set, true);
        }

        void PrepareMaterials() {
            // Makes independent copies of the materials, so the transition values never change the
            // shared materials.
            void GetTransitionMaterials(List<Material> to, out List<Material> from) {
                from = new List<Material>();

                for (int i = 0; i < to.Count; i++) {
                    Material transition = new Material(to[i]);
                    from.Add(transition);
                }
            }

            // The list ends up with body materials first and then those of the first wheel
            // renderer; AnimState expects at least 3 entries.
            GetTransitionMaterials(origCarStatus.references.body[0].sharedMaterials.ToList(), out origMaterials);
            GetTransitionMaterials(nextCarStatus.references.body[0].sharedMaterials.ToList(), out nextMaterials);

            GetTransitionMaterials(origCarStatus.references.wheels[0].GetComponentInChildren<Renderer>().sharedMaterials.ToList(), out List<Material> origW);
            GetTransitionMaterials(nextCarStatus.references.wheels[0].GetComponentInChildren<Renderer>().sharedMaterials.ToList(), out List<Material> nextW);

            origMaterials.AddRange(origW);
            nextMaterials.AddRange(nextW);
        }

        /// <summary>
        /// Each dummy wears its transition materials, slot by slot as PrepareMaterials lists them: its body, then the
        /// first renderer of each wheel. Going to a skin, the next car is drawn in front and shows; going back to
        /// none (inverted), the origin car is in front and carries the transition as it goes.
        /// </summary>
        void SetTransitionMaterials() {
            bool inverted = nextPreview.skinPresetID == null;
            for (int i = 0; i < origMaterials.Count; i++)
                CreateSetTransitionMaterial(origMaterials[i], i, !inverted, inverted);

            void Wear(CarStatus car, List<Material> materials) {
                int bodySlots = car.references.body[0].sharedMaterials.Length;
                car.references.body[0].sharedMaterials = materials.Take(bodySlots).ToArray();
                foreach (GameObject wheel in car.references.wheels)
                    wheel.GetComponentInChildren<Renderer>().sharedMaterials = materials.Skip(bodySlots).ToArray();
            }
            Wear(origCarStatus, origMaterials);
            Wear(nextCarStatus, nextMaterials);
        }

        void AssignMaterials(Renderer[] rends, Material material) {
            for (int i = 0; i < rends.Length; i++) {
                var orig = rends[i].materials;
                for (int j = 0; j < orig.Length; j++) {
                    // Keeps each slot's original instancing flag after the shared material
                    // replaces it; the flag is written onto the shared material, so the last
                    // slot's flag is the one that remains.
                    var canonical = orig[j].enableInstancing;
                    orig[j] = material;
                    orig[j].enableInstancing = canonical;

                    if (j == 2)//Necesitamos que el cristal se quede con sus parámetros para que se conserve su forma en la falsa captura
                        nextCarStatus.references.glass[0].sharedMaterial = orig[j];
                }
                rends[i].materials = orig;
            }
        }

        void CreateSetTransitionMaterial(Material noTransitionMaterial, int resultingIndex, bool frontRenderQueue, bool isTransitionOrigin) {
            //El objetivo de la función es generar dos material en cada index para aplicarlo en el nuevo coche
            //El transitionCoat del coche saliente solo se renderiza si es la de salida del efecto ocultando al coche nuevo
            //y la del coche nuevo se activa durante la animación mostrandolo.
            //Si este no es el caso, el transitionCoat del efecto es 0 que no se renderizará por lo que de igual que establezcamos las propiedades
            //en cualquiera de los dos coches

            //No se han repetido estas funciones para gastar menos en el build ya que estas funciones realmente tienen poco peso
            if (frontRenderQueue) {
                // The car in the transparent-front queue draws over the opaque one;
                // frontRenderQueue decides which car is in front.
                origMaterials[resultingIndex].renderQueue = (int)BrireVio.Utils.Utils.RenderingLayer.Opaque;
                nextMaterials[resultingIndex].renderQueue = (int)BrireVio.Utils.Utils.RenderingLayer.TransparentFront;
            } else {
                nextMaterials[resultingIndex].renderQueue = (int)BrireVio.Utils.Utils.RenderingLayer.Opaque;
                origMaterials[resultingIndex].renderQueue = (int)BrireVio.Utils.Utils.RenderingLayer.TransparentFront;
            }

            origMaterials[resultingIndex].SetFloat("_IsTransitionOrigin", isTransitionOrigin ? 1 : 0);
            nextMaterials[resultingIndex].SetFloat("_IsTransitionOrigin", isTransitionOrigin ? 1 : 0);

            origMaterials[resultingIndex].SetTexture("_PerlinTex", perlinNoise);
            nextMaterials[resultingIndex].SetTexture("_PerlinTex", perlinNoise);
        }

        void AnimState(float timePerc) {
            //Aplica las propiedades del efecto a los materiales asignados al preview.
            //Estas iran cambiando según la función, en el shader se lee la frecuencia y según el tiempo hasta llegar al valor
            //el efecto irá transcurriendo hasta su final.

            bool inverted = nextPreview.skinPresetID == null;

            origMaterials[0].SetFloat("_Timer", inverted ? 1 - timePerc : timePerc);
            nextMaterials[0].SetFloat("_Timer", inverted ? 1 - timePerc : timePerc);

            origMaterials[1].SetFloat("_Timer", inverted ? 1 - timePerc : timePerc);
            nextMaterials[1].SetFloat("_Timer", inverted ? 1 - timePerc : timePerc);

            origMaterials[2].SetFloat("_Timer", inverted ? 1 - timePerc : timePerc);
            nextMaterials[2].SetFloat("_Timer", inverted ? 1 - timePerc : timePerc);

            // Only the origin count is checked; nextMaterials must have at least as many entries.
            if (origMaterials.Count > 3) {
                origMaterials[3].SetFloat("_Timer", inverted ? 1 - timePerc : timePerc);
                nextMaterials[3].SetFloat("_Timer", inverted ? 1 - timePerc : timePerc);

                origMaterials[4].SetFloat("_Timer", inverted ? 1 - timePerc : timePerc);
                nextMaterials[4].SetFloat("_Timer", inverted ? 1 - timePerc : timePerc);
            }


            origMaterials[0].SetColor("_LastCoatColor", inverted ? new Color(0, 0, 0, 0) : Color.white);
            origMaterials[0].SetFloat("_Metallic", inverted ? 0 : 1);

            // Resolves to 1 when inverted and 0 otherwise.
            origMaterials[1].SetFloat("_PaintPer", 1 - (inverted ? 0 : 1));
            origMaterials[2].SetFloat("_PaintPer", 1 - (inverted ? 0 : 1));

            if (origMaterials.Count > 3) {
                origMaterials[3].SetFloat("_PaintPer", 1 - (inverted ? 0 : 1));
                origMaterials[4].SetFloat("_PaintPer", 1 - (inverted ? 0 : 1));
            }
        }
    }
}
