/*
 * Equips the card's item. A click adds a copy of the card's image to the selected-items scroll and
 * replaces any earlier choice in the same or conflicting groups. It also shows the item on the
 * avatar, adds the item's style weights to the score, and closes the menu. All of these go through
 * shared statics on sendToSelected and pontuacao.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CartaBotaoDisponivel : CartaBotao
{
    public override void OnMouseUpAsButton() {
        base.OnMouseUpAsButton();
        UpdateSelectedScroll();
        UpdateAmy();
        UpdateSelectedStyles();
        FechaMenu();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Closes the menu by sending "Tap" to its back button. It then records the time and clears the
    /// selected group in GATempoProcurandoCarta.
    /// </summary>
    public static void FechaMenu() {
        GameObject.Find("Menu").transform.Find("fundo").Find("Voltar").SendMessage("Tap");
        GATempoProcurandoCarta.markTime();
        GATempoProcurandoCarta.grupoSelecionado = string.Empty;
    }

    /// <summary>
    /// Clones the card's image under the scroll's "Selected" holder. It taps out any earlier
    /// selection for this card's group and for each group in groupsToEliminate, then stores the
    /// clone as the group's selection. Finally it adds fade-out and style components and refreshes
    /// the fish-eye scroll.
    /// </summary>
    void UpdateSelectedScroll() {
        GameObject selectedHolder = GameObject.Find("Menu").transform.Find("BarraSubmenu").Find("Selected").gameObject;
        sendToSelected.selectedHolderStatic = selectedHolder;
        GameObject clone = (GameObject)GameObject.Instantiate(carta.transform.Find("Representacao").Find("Imagem").gameObject, new Vector3(), Quaternion.identity);
        controlActivation controlAc = clone.AddComponent<controlActivation>();
        controlAc.toEnable = carta.toEnableOnDeselect;
        controlAc.toDisable = carta.toDisableOnDeselect;
        controlAc.isOnScroll = true;
        // The name follows the holder's child count before parenting. With 3 children the clone is
        // named "i4".
        clone.name = "i" + (selectedHolder.transform.childCount + 1);
        clone.transform.parent = selectedHolder.transform;
        //remove outros itens selecionados do proprio trio
        if (sendToSelected.selecteds.ContainsKey(carta.selectedGroup)) {
            sendToSelected.selecteds[carta.selectedGroup].GetComponent<controlActivation>().Tap();
            sendToSelected.selecteds[carta.selectedGroup].GetComponent<FadeOutSelected>().Tap();
        }
        foreach (int i in carta.groupsToEliminate) {
            //remove outros itens selecionados de outros trios
            if (sendToSelected.selecteds.ContainsKey(i)) {
                sendToSelected.selecteds[i].GetComponent<controlActivation>().Tap();
                sendToSelected.selecteds[i].GetComponent<FadeOutSelected>().Tap();
            }
        }
        // Written after the removals, so the taps above act only on the previous selection.
        sendToSelected.selecteds[carta.selectedGroup] = clone;
        FadeOutSelected fadeOutSelected = clone.AddComponent<FadeOutSelected>();
        fadeOutSelected.type = carta.selectedGroup;
        fadeOutSelected.started = false;
        modifyStyleSelected modiSS = clone.AddComponent<modifyStyleSelected>();
        modiSS.itemId = carta.itemId;
        modiSS.toAdd = false;
        sendToSelected.selectedHolderStatic.GetComponent<fishEyeScroll>().updater();        
        EnableNext(clone);
    }

    public static void EnableNext(GameObject clone) {
        // The coroutine runs on the clone's own component, so it stops if the clone is destroyed
        // first.
        clone.GetComponent<controlActivation>().StartCoroutine(EnableCloneNext(clone));
    }

    private static IEnumerator EnableCloneNext(GameObject clone) {
        // The collider is added only after the frame ends, so the clone cannot be tapped during
        // the frame in which it was created.
        yield return new WaitForEndOfFrame();
        clone.AddComponent<BoxCollider>();
    }

    /// <summary>
    /// Under the avatar's "Item" plus group node, this hides every child that has no Item component
    /// or shares this card's selectionGroup, then shows the card's own piece. Group "02" also shows
    /// an optional id+"B" child. Group "10" shows id+"E" and id+"D" (for id "03", "03E" and "03D"),
    /// and both must exist.
    /// </summary>
    void UpdateAmy() {
        GameObject amy = GameObject.Find("Amy");
        foreach (GameObject go in carta.toDisableOnSelect) {
            go.SetActive(false);
        }
        Transform trio = amy.transform.Find("Item" + carta.getGroup());
        for (int i = 0; i < trio.childCount; i++) {
            Transform item = trio.GetChild(i);
            Item itemComponent = item.GetComponent<Item>();
            // A child without an Item component is always hidden; one with a component is hidden
            // only when its selection group matches.
            if (itemComponent == null || (itemComponent != null && carta.selectedGroup == itemComponent.selectionGroup)) {
                item.gameObject.SetActive(false);
            }
        }
        if (carta.getGroup() == ("02")) {
            trio.Find(carta.getId()).gameObject.SetActive(true);
            if (trio.Find(carta.getId() + "B") != null) {
                trio.Find(carta.getId() + "B").gameObject.SetActive(true);
            }
        } else if (carta.getGroup() == ("10")) {
            trio.Find(carta.getId() + "E").gameObject.SetActive(true);
            trio.Find(carta.getId() + "D").gameObject.SetActive(true);
        } else {
            trio.Find(carta.getId()).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Every style of the item adds its weight to stylesSelecteds and appends the item to that
    /// style's list, creating entries on first use. For example, a running total of 3 and a weight
    /// of 2 give 5. itemsByStyle takes the item again on every use, while selecteds holds each item
    /// id once.
    /// </summary>
    void UpdateSelectedStyles() {
        foreach (pontuacao.Style style in carta.itemStyle) {
            //atualiza os menus com os estilos
            if (!pontuacao.stylesSelecteds.ContainsKey(style)) {
                pontuacao.stylesSelecteds[style] = 0;
            }
            if (!pontuacao.itemsByStyle.ContainsKey(style)) {
                pontuacao.itemsByStyle[style] = new System.Collections.ArrayList();
            }
            pontuacao.stylesSelecteds[style] += pontuacao.weights[carta.itemId][style];
            pontuacao.itemsByStyle[style].Add(carta.itemId);

            bool ehNovo = false;
            // ehNovo becomes true when the id is already in selecteds; the id is appended only
            // when it is false.
            for (int i = 0; i < pontuacao.selecteds.Count; i++)
            {
                if ((string)pontuacao.selecteds[i] == carta.itemId) {
                   ehNovo = true;
                   break; 
                }
            }
            if (!ehNovo) {
                pontuacao.selecteds.Add(carta.itemId);
            }
        }
        // Runs once after all styles are added, so the bar shows the new totals.
        BarraDeEstilo.PlayStyleBar();
    }
}
